/*
 * When the item named 钥匙 is dropped here, the Bookcase child turns open by rotation.
 */
using DG.Tweening;
using UnityEngine;

public class Key : DragEvent
{
    public GameObject[] gameObjects;
    public override void PlayAction()
    {
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "钥匙")
        {
            base.PlayAction();
            // Moving the pivot to the bottom-right corner makes the two-second rotation to -90
            // degrees on Z turn the bookcase about that corner rather than its centre.
            GetObj("Bookcase").GetComponent<RectTransform>().pivot = new Vector2(1, 0);
            GetObj("Bookcase").transform.DORotate(new Vector3(0, 0, -90), 2);
        }
    }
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
    public void CloseObj(string name)
    {
        GetObj(name).SetActive(false);
    }
    public void OpenObj(string name)
    {
        GetObj(name).SetActive(true);
    }
}
