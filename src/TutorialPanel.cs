/*
 * Plays a scripted tutorial each time the panel is enabled. OnEnable resets the demo objects and
 * restarts the coroutine, which shows texts from LocalizationManager and moves a Hand object
 * through three demo steps: tapping JianDao, picking Item from the item bar, and dragging it onto
 * beer, which turns into badBeer. EnterBtn appears at the end, and pressing it stores Tutorial as
 * 1 and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TutorialPanel : MonoBehaviour
{
    public GameObject[] gameObjects;
    public Text text;
    public GameObject GetGameObject(string name)
    {
        foreach (GameObject obj in gameObjects)
        {
            if (obj.name == name)
            {
                return obj;
            }
        }
        return null;
    }
    // Start is called before the first frame update
    void Start()
    {
     
    }

    public void OnEnable()
    {
        // These lines reset every object the sequence changes, so each enable starts from the same
        // state.
        GetGameObject("badBeer").SetActive(false);
        GetGameObject("EnterBtn").SetActive(false);
        GetGameObject("beer").SetActive(true);
        GetGameObject("JianDao").SetActive(true);
        GetGameObject("Item").SetActive(true);
        GetGameObject("HandItem").SetActive(false);
        // Stopping by the same string name ends any run left from an earlier enable, so a new run
        // does not overlap it.
        StopCoroutine("StartTuTorialPanel");
        StartCoroutine("StartTuTorialPanel");
    }
    IEnumerator StartTuTorialPanel()
    {
        yield return new WaitForSeconds(0.5f);
        GetGameObject("bg").SetActive(true);
        yield return new WaitForSeconds(1f);
        text.text = LocalizationManager.Instance.GetValue("游戏介绍");
        text.color = new Color(1, 1, 1, 0);
        text.gameObject.SetActive(true);
        text.DOFade(1, 1).OnComplete(()=> {
            text.text = LocalizationManager.Instance.GetValue("点击特别的物品");
            GetGameObject("Quan").SetActive(true);
        });
        // The waits are timed to the tweens: the text fade takes 1 s, and each 3.2 s wait covers a
        // 2 s Hand move plus its OnComplete, so the next step starts after the previous move has
        // finished.
        yield return new WaitForSeconds(1f);
        GetGameObject("Quan").SetActive(false);
        yield return new WaitForSeconds(0.5f);
        GetGameObject("Quan").SetActive(true);
        yield return new WaitForSeconds(0.5f);
        GetGameObject("Quan").SetActive(false);
        GetGameObject("Hand").transform.position = GetGameObject("position1").transform.position;
        GetGameObject("Hand").SetActive(true);
        GetGameObject("Hand").transform.DOMove(GetGameObject("JianDao").transform.position, 2).OnComplete(() => {
            GetGameObject("JianDao").SetActive(false);
            GetGameObject("Hand").SetActive(false);
            GetGameObject("itemPack").SetActive(true);
        });
        yield return new WaitForSeconds(3.2f);
        text.text = LocalizationManager.Instance.GetValue("选中道具栏中道具");
        GetGameObject("Hand").SetActive(true);
        GetGameObject("Hand").transform.position = GetGameObject("position2").transform.position; ;
        GetGameObject("Hand").transform.DOMove(GetGameObject("Item").transform.position, 2).OnComplete(() => {
            GetGameObject("Item").SetActive(false);
            GetGameObject("HandItem").SetActive(true);
        });
        yield return new WaitForSeconds(3.2f);
        text.text = LocalizationManager.Instance.GetValue("将道具拖到场景中的物品中");
        GetGameObject("Hand").transform.DOMove(GetGameObject("beer").transform.position, 2).OnComplete(() => {
            text.gameObject.SetActive(false);
            GetGameObject("beer").SetActive(false);
            GetGameObject("badBeer").SetActive(true);
            GetGameObject("Hand").SetActive(false);
            GetGameObject("EnterBtn").SetActive(true);
            GetGameObject("itemPack").SetActive(false);
        });
    }
    public void OnEnterBtn()
    {
        PlayerPrefs.SetInt("Tutorial", 1);
        this.gameObject.SetActive(false);
    }
}
