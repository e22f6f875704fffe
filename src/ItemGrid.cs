/*
 * An inventory slot whose filled state is its icon's active flag. Pressing a filled slot while the
 * game is running makes it UIGameManager.currentItemGrid. Releasing that slot runs any action a
 * drop target has registered, clears it, snaps the icon back and clears the current slot.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 道具栏的格子：按下选中道具（图标跟随手指），松开时对指针下的物体执行enterAction
/// </summary>
public class ItemGrid : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Image icon;                  //道具图标，图片名即道具名

    public bool HaveItem()
    {
        return icon.gameObject.activeSelf;
    }

    public void PutIn(Sprite item)
    {
        icon.sprite = item;
        // Clears any offset left over from an earlier drag.
        icon.transform.localPosition = Vector3.zero;
        icon.gameObject.SetActive(true);
    }

    public Sprite GetItem()
    {
        return icon.sprite;
    }

    public Image GetIcon()
    {
        return icon;
    }

    /// <summary>
    /// 用掉道具，格子空出
    /// </summary>
    public void TakeAway()
    {
        icon.gameObject.SetActive(false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Empty slots, and presses before the game starts, select nothing, so the matching release
        // is ignored.
        if (HaveItem() && UIGameManager.Instance.isGameStart)
        {
            UIGameManager.Instance.currentItemGrid = this;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Only the slot that was pressed reacts to a release.
        if (UIGameManager.Instance.currentItemGrid != this)
        {
            return;
        }
        if (UIGameManager.Instance.enterAction != null)
        {
            UIGameManager.Instance.enterAction();
            // Cleared after running, so a later release outside any target runs nothing.
            UIGameManager.Instance.enterAction = null;
        }
        // The icon snaps back whether or not the drop was accepted; an item that was used stays
        // hidden, because TakeAway deactivated it.
        icon.transform.localPosition = Vector3.zero;
        UIGameManager.Instance.currentItemGrid = null;
    }
}
