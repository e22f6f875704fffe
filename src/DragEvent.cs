/*
 * Makes an object a drop target. While the pointer is over it, its PlayAction is stored in
 * UIGameManager.enterAction, which ItemGrid runs on release; the base PlayAction uses up the
 * dragged item.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 拖放目标：指针在上面时，松开的道具交给PlayAction
/// </summary>
public class DragEvent : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        UIGameManager.Instance.enterAction = PlayAction;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Clears the action unconditionally, even when another target has set it since.
        UIGameManager.Instance.enterAction = null;
    }

    /// <summary>
    /// 子类判断道具，接受时调用base：用掉手中的道具
    /// </summary>
    public virtual void PlayAction()
    {
        UIGameManager.Instance.currentItemGrid.TakeAway();
    }
}
