/*
 * Reacts to an inventory item dropped on one of two named scene objects by showing a matching
 * image. PlayAction branches first on this object's own name and then on the name of the item in
 * the currently selected grid. Only a matching pair runs the base drop action and passes the
 * CanvasGroup of that image to OpenImage. GetObj finds images by name in the inspector-assigned
 * gameObjects array, so that array must hold every name used here.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bookcase : DragEvent
{
    public GameObject[] gameObjects;
    /// <summary>
    /// An item with no matching branch does nothing, not even the base action; for example, the
    /// item named 螺丝刀 is accepted only on the object named Cabinet2Turn.
    /// </summary>
    public override void PlayAction()
    {
        if (gameObject.name == "Bookcase")
        {
            if (UIGameManager.Instance.currentItemGrid.GetItem().name == "小红书")
            {
                base.PlayAction();
                UIGameManager.Instance.OpenImage(GetObj("Red").GetComponent<CanvasGroup>());
            }
            else if (UIGameManager.Instance.currentItemGrid.GetItem().name == "小蓝书")
            {
                base.PlayAction();
                UIGameManager.Instance.OpenImage(GetObj("Blue").GetComponent<CanvasGroup>());
            }
            else if (UIGameManager.Instance.currentItemGrid.GetItem().name == "小绿书")
            {
                base.PlayAction();
                UIGameManager.Instance.OpenImage(GetObj("Green").GetComponent<CanvasGroup>());
            }
        }
        else if (gameObject.name == "Cabinet2Turn")
        {
            if (UIGameManager.Instance.currentItemGrid.GetItem().name == "小紫书")
            {
                base.PlayAction();
                UIGameManager.Instance.OpenImage(GetObj("Purple").GetComponent<CanvasGroup>());
            }
            else if (UIGameManager.Instance.currentItemGrid.GetItem().name == "小青书")
            {
                base.PlayAction();
                UIGameManager.Instance.OpenImage(GetObj("Cyan").GetComponent<CanvasGroup>());
            }
            else if (UIGameManager.Instance.currentItemGrid.GetItem().name == "小黄书")
            {
                base.PlayAction();
                UIGameManager.Instance.OpenImage(GetObj("Yellow").GetComponent<CanvasGroup>());
            }
            else if (UIGameManager.Instance.currentItemGrid.GetItem().name == "螺丝刀")
            {
                base.PlayAction();
                UIGameManager.Instance.OpenImage(GetObj("Screwdriver").GetComponent<CanvasGroup>());
            }
        }
    }
    #region Tools

    /// <summary>
    /// Linear search that returns the first element whose name matches, or null if none does.
    /// </summary>
    public GameObject GetObj(string name)
    {
        foreach (GameObject g in gameObjects)
        {
            if (g.name == name)
            {
                return g;
            }
        }
        return null;
    }

    /// <summary>
    /// Both helpers throw if the name is not in gameObjects, because GetObj then returns null.
    /// </summary>
    public void CloseObj(string name)
    {
        GetObj(name).SetActive(false);
    }
    public void OpenObj(string name)
    {
        GetObj(name).SetActive(true);
    }
    #endregion
}
