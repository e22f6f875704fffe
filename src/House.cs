/*
 * Drop target with a winning path and a losing path; both stop play by clearing isGameStart.
 * Dropping 绳子 while WellLid is inactive shows the rope, swaps Player for PlayerTui and completes
 * the level. Action instead slides PlayerTui toward PlayerDown and ends in game over.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class House : DragEvent
{
    public Sprite sprite;
    public Sprite littleSprite;

    public override void PlayAction()
    {
        // The single & evaluates both sides. The rope only counts once WellLid is hidden.
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "绳子" & !UIGameManager.Instance.GetObj("WellLid").activeSelf)
        {
            base.PlayAction();
            UIGameManager.Instance.isGameStart = false;
            UIGameManager.Instance.OpenObj("RightShengZi");
            UIGameManager.Instance.CloseObj("Player");
            UIGameManager.Instance.OpenObj("PlayerTui");
            StartCoroutine(Delety());
        }
    }
    IEnumerator Delety()
    {
        // Completion is reported before the wait; the PlayerTui to PlayerDown swap follows 0.5
        // seconds later.
        UIGameManager.Instance.GameCompelete(null,littleSprite,"雪人笑了");
        yield return new WaitForSeconds(0.5f);
        UIGameManager.Instance.CloseObj("PlayerTui");
        UIGameManager.Instance.OpenObj("PlayerDown");
    }

    public void Action()
    {
        // Makes Action do nothing once either path has stopped play.
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        UIGameManager.Instance.isGameStart = false;
        UIGameManager.Instance.CloseObj("Player");
        UIGameManager.Instance.OpenObj("PlayerTui");
        StartCoroutine(Delety2());
    }
    IEnumerator Delety2()
    {
        yield return new WaitForSeconds(0.5f);
        // Only the x position moves, over one second. The failure entry and GameOver wait for the
        // tween to finish.
        UIGameManager.Instance.GetObj("PlayerTui").transform.DOMoveX(UIGameManager.Instance.GetObj("PlayerDown").transform.position.x, 1).OnComplete(() =>
        {
            UIGameManager.Instance.ChangeIsNew("失败之墓地");
            UIGameManager.Instance.GameOver(sprite);
        });
    }
}
