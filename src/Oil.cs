/*
 * Clicking the oil does nothing while LeftLadder is active; otherwise the player is swapped for
 * the TuiChe1 and PlayerGou objects, PlayerGou shakes vertically for one second, and then the
 * player is hidden again and PlayerTui shown.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 油 使用物品：推车
/// </summary>
public class Oil : Prop
{
    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        if (!UIGameManager.Instance.GetObj("LeftLadder").activeSelf)
        {
            UIGameManager.Instance.HidePlayer();
            UIGameManager.Instance.OpenObj("TuiChe1");
            UIGameManager.Instance.OpenObj("PlayerGou");
            UIGameManager.Instance.GetObj("PlayerGou").transform.DOShakePosition(1, new Vector3(0, 10, 0), 10, 90).OnComplete(() =>
            {
                UIGameManager.Instance.HidePlayer();
                UIGameManager.Instance.OpenObj("PlayerTui");
            });
            
        }

    }
}
