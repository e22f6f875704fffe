/*
 * Drop target with two item reactions and two actions triggered from elsewhere. Dropping 打折旗子
 * shows the sale objects and, two seconds later, swaps EggGuiZi1 for EggGuiZi2. Dropping 老花镜 onto
 * the object named EggGuiZi2 moves Panel under PlayerTui and shows it. Action2 plays the falling
 * egg and ends the game.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EggGuiZi : DragEvent
{
    /// <summary>
    /// Action gives the prop only while num is zero or less, so it gives it at most once. The 老花镜
    /// branch also increments num, which blocks Action afterwards.
    /// </summary>
    int num;
    public Prop prop;
    public Sprite sprite;

    public void Action()
    {
        if(num <= 0)
        {
            ItemPack.Instance.PutIn(prop);
            num++;
        }
    }

    public override void PlayAction()
    {
        if(UIGameManager.Instance.currentItemGrid.GetItem().name == "老花镜" && gameObject.name == "EggGuiZi2")
        {
            base.PlayAction();
            UIGameManager.Instance.GetObj("Panel").transform.SetParent(UIGameManager.Instance.GetObj("PlayerTui").transform);
            UIGameManager.Instance.OpenObj("Panel");
            num++;
            return;
        }

        // Unlike the 老花镜 branch, this one applies to any object with this script.
        if(UIGameManager.Instance.currentItemGrid.GetItem().name == "打折旗子")
        {
            base.PlayAction();
            UIGameManager.Instance.OpenObj("LeftSale");
            UIGameManager.Instance.OpenObj("MostPeople1");
            StartCoroutine(Delety());
        }
    }

    IEnumerator Delety()
    {
        yield return new WaitForSeconds(2);
        UIGameManager.Instance.CloseObj("EggGuiZi1");
        UIGameManager.Instance.CloseObj("MostPeople1");
        UIGameManager.Instance.OpenObj("EggGuiZi2");
    }

    public void Action2()
    {
        UIGameManager.Instance.HidePlayer();
        UIGameManager.Instance.OpenObj("PlayerEgg");
        UIGameManager.Instance.OpenObj("EggDown");
        // EggDown moves to EggDownSui's position over one second. Only on tween completion is
        // 失败之厨师帽 marked and GameOver shown with sprite.
        UIGameManager.Instance.GetObj("EggDown").transform.DOMove(UIGameManager.Instance.GetObj("EggDownSui").transform.position, 1).OnComplete(() =>
        {
            UIGameManager.Instance.ChangeIsNew("失败之厨师帽");
            UIGameManager.Instance.GameOver(sprite);
        });
    }
}
