/*
 * Action turns sunshine into rain by swapping the sun and good cloud for the bad cloud and rain.
 * It also hands prop to the item pack and starts BlackRain. That coroutine replays a black rain
 * streak while isRain holds and the streak is visible.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Sun : MonoBehaviour
{
    public GameObject[] gameObjects;
    public Image bg;
    public GameObject rain;
    public Prop prop;
    /// <summary>
    /// Set by Action and read on each BlackRain loop pass.
    /// </summary>
    public bool isRain;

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

    public void Action()
    {
        SoundManager.Instance.PlayEffect(SoundType.ChangRain);
        CloseObj("Sun");
        ItemPack.Instance.PutIn(prop);
        rain.SetActive(true);
        OpenObj("CloundBad");
        CloseObj("CloundGood");
        isRain = true;
        StartCoroutine(BlackRain());
    }

    IEnumerator BlackRain()
    {
        // The loop ends once the streak's CanvasGroup alpha reaches zero.
        while(isRain && GetObj("BlackRain").GetComponent<CanvasGroup>().alpha>0)
        {
            // Each pass snaps the streak back to its start, tweens it for one second and hides it.
            // With the two-second wait it stays hidden about one second per cycle.
            GetObj("BlackRain").transform.position = GetObj("BlackRainStart").transform.position;
            OpenObj("BlackRain");
            GetObj("BlackRain").transform.DOLocalMove(GetObj("BlackRainEnd").transform.localPosition, 1).
                OnComplete(()=>
            {
                CloseObj("BlackRain");
            });
            yield return new WaitForSeconds(2);
        }
    }
}
