/*
 * Two separate interactions on a river. Tapping it through Action stops play, hides the player,
 * shows PlayerDown and calls GameOver with the sprite. EnterAction registers PlayAction, which
 * swaps a dropped 木桶 item for prop.
 */
using UnityEngine;
using DG.Tweening;

public class River : MonoBehaviour
{
    public GameObject[] gameObjects;
    public Prop prop;
    public Sprite sprite;
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        UIGameManager.Instance.isGameStart = false;
        UIGameManager.Instance.HidePlayer();
        OpenObj("PlayerDown");
        UIGameManager.Instance.ChangeIsNew("失败之墓地");
        UIGameManager.Instance.GameOver(sprite);
    }
    /// <summary>
    /// Returns null for an unknown name, and OpenObj and CloseObj then throw.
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

    public void CloseObj(string name)
    {
        GetObj(name).SetActive(false);
    }
    public void OpenObj(string name)
    {
        GetObj(name).SetActive(true);
    }

    public void EnterAction()
    {
        UIGameManager.Instance.enterAction = PlayAction;
    }
    /// <summary>
    /// Like Action, this returns early once isGameStart is false, so neither interaction responds
    /// after a failure.
    /// </summary>
    public void PlayAction()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "木桶")
        {
            UIGameManager.Instance.currentItemGrid.TakeAway();
            ItemPack.Instance.PutIn(prop);
        }
    }
}
