/*
 * Drop target that, once the game has started, reacts to the item named 放大镜 while the Sun object
 * is active. It hides its own image and plays a short timed sequence through UIGameManager. It
 * also shows or hides its own listed objects by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CaoDui : DragEvent
{
    public GameObject[] gameObjects;

    /// <summary>
    /// Returns the first entry whose name matches, or null if none does. CloseObj and OpenObj use
    /// the result unchecked, so their names must exist in gameObjects.
    /// </summary>
    public GameObject GetObj(string name)
    {
        foreach (GameObject obj in gameObjects)
        {
            if(obj.name == name)
            {
                return obj;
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

    public override void PlayAction()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "放大镜" && UIGameManager.Instance.GetObj("Sun").activeSelf)
        {
            base.PlayAction();
            GetComponent<Image>().enabled = false;
            UIGameManager.Instance.OpenObj("CaoDuiHave");
            StartCoroutine(Delety());
        }
    }
    /// <summary>
    /// Shows CaoDuiHave for 0.5 s, then CaoDuiFIre for another 0.5 s, then hides both: one second
    /// in all.
    /// </summary>
    IEnumerator Delety()
    {
        yield return new WaitForSeconds(0.5f);
        UIGameManager.Instance.CloseObj("CaoDuiHave");
        UIGameManager.Instance.OpenObj("CaoDuiFIre");
        yield return new WaitForSeconds(0.5f);
        UIGameManager.Instance.CloseObj("CaoDuiFIre");
    }
}
