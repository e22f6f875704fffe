/*
 * Hiding under the desk, unlocked only by dropping the 脸盆 item: the player swaps to a hidden pose,
 * the teacher tweens for two seconds to teacherTurn, and on arrival the found pose replaces the
 * hidden one and GameOver is called.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// 书桌下 使用物体：脸盆
/// </summary>
public class DeskDown : DragEvent
{
    public GameObject player;
    public GameObject deskDownPlayer;
    public GameObject hideDeskDownPlayer;
    public GameObject teacherTurn;
    public GameObject teacher;

    /// <summary>
    /// 收集物品以后的脸盆使用
    /// </summary>
    public override void PlayAction()
    {
        if(UIGameManager.Instance.currentItemGrid.GetItem().name == "脸盆")
        {
            base.PlayAction();
            // Cleared inside the match, so dropping a wrong item leaves the game running.
            UIGameManager.Instance.isGameStart = false;
            player.SetActive(false);//主角隐藏
            hideDeskDownPlayer.SetActive(true);//主角躲在桌子下面的躲藏点（桌子下面）

            teacher.SetActive(true);//老师激活（在垃圾桶后面的一个点那，提示：算是隐藏点吧）
            teacher.transform.DOMove(teacherTurn.transform.position, 2.0f).OnComplete(() => {
                teacher.SetActive(false);
                teacherTurn.SetActive(true);

                hideDeskDownPlayer.SetActive(false);
                deskDownPlayer.SetActive(true);

                UIGameManager.Instance.GameOver();
            });
        }
    }
}
