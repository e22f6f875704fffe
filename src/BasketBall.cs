/*
 * Runs the basketball scene's ending, where a hit shakes the ball, drops it onto its end spot and
 * ends the game. Action starts this directly. EnterAction registers PlayAction, which needs the
 * stone in the selected slot and throws it first. Both clear the manager's isGameStart flag so the
 * sequence runs only once.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class BasketBall : MonoBehaviour
{
    /// <summary>
    /// Searched by GetObj, where the first element with a matching name wins.
    /// </summary>
    public GameObject[] gameObjects;

    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;
        // Cleared before the tweens start, so a call during the animation returns at the check
        // above.
        UIGameManager.Instance.isGameStart = false;
        //砸到电线
        UIGameManager.Instance.GetObj("Basketball").transform.DOShakePosition(1,new Vector3(10,10,0)).OnComplete(() =>
        {
            //回落地
            UIGameManager.Instance.GetObj("Basketball").transform.DOMove(GetObj("BasketballEnd").transform.position, 2).OnComplete(() =>
            {
                //结束
                UIGameManager.Instance.CloseObj("Basketball");
                OpenObj("BasketballEnd");
                UIGameManager.Instance.GameOver(null, null);
            });
        });
    }

    public void EnterAction()
    {
        // PlayAction is not run here; the manager stores it as its enterAction callback.
        UIGameManager.Instance.enterAction = PlayAction;
    }

    public void PlayAction()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;
        //只有拿石头才可以
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "石头")
        {
            UIGameManager.Instance.isGameStart = false;
            // The stone leaves the selected slot before the throw animation begins.
            UIGameManager.Instance.currentItemGrid.TakeAway();
            CloseObj("Player");
            OpenObj("PlayerThrow");
            OpenObj("Stone");
            // The stone takes one second to reach this object, then the nested callbacks shake the
            // ball for one second and drop it for two seconds, about four seconds in all.
            GetObj("Stone").transform.DOMove(transform.position, 1).OnComplete(() =>
            {
                //碰到电线
                CloseObj("Stone");
                UIGameManager.Instance.GetObj("Basketball").transform.DOShakePosition(1, new Vector3(10, 10, 0)).OnComplete(() =>
                {
                    //回落地
                    UIGameManager.Instance.GetObj("Basketball").transform.DOMove(GetObj("BasketballEnd").transform.position, 2).OnComplete(() =>
                    {
                        //结束
                        GetComponent<Image>().enabled = false;
                        OpenObj("BasketballEnd");
                        UIGameManager.Instance.GameOver(null, null);
                    });
                });
            });
        }
    }

    /// <summary>
    /// Linear scan by name; returns null when no element matches.
    /// </summary>
    public GameObject GetObj(string name)
    {
        foreach (var obj in gameObjects)
        {
            if (obj.name == name)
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
}
