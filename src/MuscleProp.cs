/*
 * The base drop action runs for every item. Only the item named 矿泉水 then stops play and tweens the
 * water object to endPositiond over two seconds before calling GameOver.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class MuscleProp : Prop
{
    public GameObject water;
    public Sprite sprite;
    public Transform endPositiond;
    public override void PlayAction()
    {
        base.PlayAction();
        if(UIGameManager.Instance.currentItemGrid.GetItem().name == "矿泉水")
        {
            UIGameManager.Instance.isGameStart = false;
            water.SetActive(true);
            StartCoroutine(Delety());
        }
    }
    /// <summary>
    /// The coroutine only starts the tween and yields once; the failure calls come from the tween's
    /// completion callback.
    /// </summary>
    IEnumerator Delety()
    {
        water.transform.DOMove(endPositiond.position, 2).OnComplete(() => {
            UIGameManager.Instance.ChangeIsNew("失败之运动会肌肉男");
            UIGameManager.Instance.GameOver(sprite);
        });
        yield return 0;
    }
}
