/*
 * Hiding under the bed with no delay: once the started flag is cleared, the player is swapped for
 * a hidden pose and the teacher tweens for two seconds to teacherTurn, whose completion shows the
 * found image in place of the hidden pose and ends the game.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 床下 使用物体：无
/// </summary>
public class BedDown : MonoBehaviour
{
    public Transform player;
    public Image bedPlayerImage;
    public GameObject hideBedDownPlayer;
    public GameObject teacher;
    public GameObject teacherTurn;
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;
        UIGameManager.Instance.isGameStart = false;
        player.gameObject.SetActive(false);
        hideBedDownPlayer.SetActive(true);
        teacher.SetActive(true);
        teacher.transform.DOMove(teacherTurn.transform.position, 2.0f).OnComplete(() => {
            teacher.SetActive(false);
            teacherTurn.SetActive(true);
            hideBedDownPlayer.SetActive(false);
            bedPlayerImage.gameObject.SetActive(true);
            UIGameManager.Instance.GameOver();
        });
    }
}
