/*
 * Handles a tap on the honeycomb. Picking it up succeeds only while the Flower4 object is active;
 * otherwise play stops and GameOver receives the assigned sprite.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Honeycomb : MonoBehaviour
{
    #region obj
    public GameObject[] gameObjects;
    #endregion
    public Sprite sprite;
    public void Action()
    {
        // Taps after play has stopped are ignored, so the failure path cannot run a second time.
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if (!GetObj("Flower4").activeSelf)
        {
            UIGameManager.Instance.isGameStart = false;
            UIGameManager.Instance.ChangeIsNew("失败之男主马蜂");
            UIGameManager.Instance.GameOver(sprite);
            return;
        }
        // Requires a Prop component on this same object; after it is stored, the honeycomb is
        // hidden so it cannot be collected again.
        ItemPack.Instance.PutIn(GetComponent<Prop>());
        gameObject.SetActive(false);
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
