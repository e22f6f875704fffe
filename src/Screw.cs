/*
 * Removes two screws holding the Einstein object when the item named 螺丝刀 is dropped on a screw
 * area. Removing the first screw tilts the object 45 degrees about the corner on the side of the
 * remaining screw. Removing the second moves it to EndPosition and swaps it for EinsteinDown. The
 * object's name selects the screw: Screw1Area means the first, and any other name counts as the
 * second.
 */
using DG.Tweening;
using UnityEngine;

public class Screw : DragEvent
{
    public GameObject[] gameObjects;
    public override void PlayAction()
    {
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "螺丝刀")
        {
            if (gameObject.name == "Screw1Area")
            {
                CloseObj("Screw1");
                // An active Screw2 means this is the first removal; otherwise both screws are now
                // gone and the object drops.
                if (GetObj("Screw2").activeSelf)
                {
                    GetObj("Einstein").GetComponent<RectTransform>().pivot = new Vector2(1, 1);
                    GetObj("Einstein").transform.DOLocalRotate(new Vector3(0, 0, 45), 1);
                }
                else
                {
                    GetObj("Einstein").transform.DOMove(GetObj("EndPosition").transform.position, 1).OnComplete(() => {
                        CloseObj("Einstein");
                        OpenObj("EinsteinDown");
                    });
                }
            }
            else
            {
                CloseObj("Screw2");
                // Mirrors the first branch, but uses a top-left pivot and a world-space DORotate
                // instead of a local rotation.
                if (GetObj("Screw1").activeSelf)
                {
                    GetObj("Einstein").GetComponent<RectTransform>().pivot = new Vector2(0, 1);
                    GetObj("Einstein").transform.DORotate(new Vector3(0, 0, -45), 1);
                }
                else
                {
                    GetObj("Einstein").transform.DOMove(GetObj("EndPosition").transform.position, 1).OnComplete(() => {
                        CloseObj("Einstein");
                        OpenObj("EinsteinDown");
                    });
                }
            }
        }
    }
    #region Tools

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
    #endregion
}
