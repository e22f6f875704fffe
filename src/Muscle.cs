/*
 * The muscle man only reacts to the item named 哑铃: dropping it stops play, closes his image and
 * shows muscleTurn, and a second later the teacher appears, a result name is passed to ChangeIsNew
 * and GameOver runs with this sprite. Action is separate: it tweens Muscel1 to pos1 over two
 * seconds, hides it and adds 肌肉男 to the scene list.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 肌肉男 使用物体：哑铃
/// </summary>
public class Muscle : DragEvent
{
    public GameObject teacher;
    public GameObject muscleTurn;
    public Sprite sprite;
    public override void PlayAction()
    {
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "哑铃")
        {
            base.PlayAction();
            UIGameManager.Instance.isGameStart = false;
            UIGameManager.Instance.CloseImage(GetComponent<CanvasGroup>());
            muscleTurn.SetActive(true);
            StartCoroutine(Delety());
        }
    }
    IEnumerator Delety()
    {
        yield return new WaitForSeconds(1.0f);
        teacher.SetActive(true);
        UIGameManager.Instance.ChangeIsNew("失败之与肌肉男一起罚站");
        UIGameManager.Instance.GameOver(sprite);
    }

    public void Action()
    {
        UIGameManager.Instance.OpenObj("Muscel1");
        UIGameManager.Instance.GetObj("Muscel1").transform.DOMove(UIGameManager.Instance.GetObj("pos1").transform.position, 2.0f).OnComplete(()=>
        {
            UIGameManager.Instance.CloseObj("Muscel1");
            UIGameManager.Instance.scene.Add("肌肉男");
        });
    }

}
