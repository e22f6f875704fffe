/*
 * Clickable scene objects: clicking a pickup-type prop stores its sprite in the pack, shows the
 * tip panel and hides the prop. Scene-type props skip this base click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 道具类型：道具、金币点击后收进道具栏，场景物体的点击由子类处理
/// </summary>
public enum PropType
{
    道具,
    金币,
    场景
}

/// <summary>
/// 场景中可点击的物体，也可以接受拖入的道具
/// </summary>
public class Prop : DragEvent, IPointerClickHandler
{
    public PropType propType;
    public Sprite itemSprite;           //道具图片，图片名即道具名
    public CanvasGroup canvas;          //特写画面

    /// <summary>
    /// 拾取：放进道具栏，显示提示面板，从场景中消失
    /// </summary>
    public virtual void OnPointerClick(PointerEventData eventData)
    {
        if (propType == PropType.场景)
        {
            return;
        }
        // With a full pack the prop stays in place and no tip is shown.
        if (ItemPack.Instance.PutIn(this))
        {
            UIGameManager.Instance.OpenTipPanel(itemSprite);
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 子类对任何道具都先调用base，接受的道具由子类自己用掉
    /// </summary>
    public override void PlayAction()
    {
    }
}
