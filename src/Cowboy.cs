/*
 * Plays a one-shot fade on the child named Image: it fades from transparent to opaque over one
 * second, waits one second, then fades back out over one second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class Cowboy : MonoBehaviour
{
    public GameObject[] gameObjects;

    /// <summary>
    /// Cleared when a fade starts and set again only in the fade-out's completion callback, so
    /// calls made during the roughly three-second cycle are ignored.
    /// </summary>
    bool isOver = true;
    public void Action()
    {
        if (isOver)
        {
            isOver = false;
            GetObj("Image").GetComponent<Image>().color = new Color(1, 1, 1, 0);
            GetObj("Image").GetComponent<Image>().DOFade(1, 1).OnComplete(() =>
            {
                GetObj("Image").GetComponent<Image>().DOFade(0, 1).SetDelay(1).OnComplete(() => { isOver = true; }); ;
            });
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
