/*
 * Handles drops on a target that asks for four items in turn. gameObjects[0] to gameObjects[3]
 * show the requests, and a drop counts only when the request's object is active and the selected
 * item has the matching name. A match shows a reaction, then Delety hides that request after 1 s
 * and shows the next. The fourth request accepts any egg and stores Egg as 0, 1 or 2, which the
 * S23 scene reads. After the fourth, the cart moves to end1 or end2 depending on whether rightBtn
 * is active, and the level completes with a result chosen by Egg.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Think : DragEvent
{
    //游戏结束要删除的物体
    public GameObject[] gameObjects;
    //游戏最后角色要到达的地方
    public Transform end1  , end2;
    //游戏角色图片
    public Sprite sprite;
    public Sprite littleSprite;
    public Sprite littleSprite2;

    public override void PlayAction()
    {
        // base.PlayAction runs only inside a matching branch, so an item that matches no active
        // request has no effect here.
        if (gameObjects[0].activeSelf && UIGameManager.Instance.currentItemGrid.GetItem().name == "植物油")
        {
            base.PlayAction();
            UIGameManager.Instance.GetObj("PlayerTui").GetComponent<Image>().enabled = false;
            UIGameManager.Instance.OpenObj("PlayerSmile");
            StartCoroutine(Delety(0));
        }
        if (gameObjects[1].activeSelf && UIGameManager.Instance.currentItemGrid.GetItem().name == "番茄")
        {
           base.PlayAction();
            UIGameManager.Instance.GetObj("PlayerTui").GetComponent<Image>().enabled = false;
            UIGameManager.Instance.OpenObj("PlayerSmile");
            StartCoroutine(Delety(1));
        }   
        if (gameObjects[2].activeSelf && UIGameManager.Instance.currentItemGrid.GetItem().name == "白糖")
        {
           base.PlayAction();
            UIGameManager.Instance.GetObj("PlayerTui").GetComponent<Image>().enabled = false;
            UIGameManager.Instance.OpenObj("PlayerSmile");
            StartCoroutine(Delety(2));
        }   
        // Any name containing 蛋 is accepted: 毛蛋 stores Egg 1 and 臭蛋 stores Egg 2, both with
        // PlayerAngle, while any other egg stores 0 with PlayerSmile; the Think object is also
        // closed for this last request.
        if (gameObjects[3].activeSelf && UIGameManager.Instance.currentItemGrid.GetItem().name.Contains("蛋"))
        {
            UIGameManager.Instance.GetObj("PlayerTui").GetComponent<Image>().enabled = false;
            if(UIGameManager.Instance.currentItemGrid.GetItem().name == "毛蛋" || UIGameManager.Instance.currentItemGrid.GetItem().name == "臭蛋")
            {
                UIGameManager.Instance.OpenObj("PlayerAngle");
                if (UIGameManager.Instance.currentItemGrid.GetItem().name == "毛蛋")
                {
                    PlayerPrefs.SetInt("Egg",1);
                }
                if (UIGameManager.Instance.currentItemGrid.GetItem().name == "臭蛋")
                {
                    PlayerPrefs.SetInt("Egg", 2);
                }
            }
            else
            {
                PlayerPrefs.SetInt("Egg", 0);
                UIGameManager.Instance.OpenObj("PlayerSmile");
            }
            base.PlayAction();
            UIGameManager.Instance.CloseObj("Think");
            StartCoroutine(Delety(3));
        }
    }

    /// <summary>
    /// Called with the index of the request just met. Example: num 1 hides gameObjects[1] and
    /// activates gameObjects[2], while num 3 gives num + 1 == 4 and ends the sequence instead.
    /// PlayerAngle is closed only for num 3, since only the egg request opens it.
    /// </summary>
    IEnumerator Delety(int num)
    {
        yield return new WaitForSeconds(1f);
        if(num == 3)
        {
            UIGameManager.Instance.CloseObj("PlayerAngle");
        }
        UIGameManager.Instance.CloseObj("PlayerSmile");
        UIGameManager.Instance.GetObj("PlayerTui").GetComponent<Image>().enabled = true;
        gameObjects[num].SetActive(false);
        if (num + 1 == 4)
        {
            // With rightBtn active, TuiChe0 is reparented to PlayerTui so it moves along,
            // PlayerTui goes to end1 and fades via CloseImage, PlayerTui2 takes over after
            // ChangeBgPosition(2), and the parameterless Delety finishes the trip to end2;
            // otherwise PlayerTui goes straight to end2.
            if(UIGameManager.Instance.GetObj("rightBtn").activeSelf)
            {
                UIGameManager.Instance.GetObj("TuiChe0").transform.SetParent(UIGameManager.Instance.GetObj("PlayerTui").transform);
                UIGameManager.Instance.GetObj("PlayerTui").transform.DOMove(end1.position,2).OnComplete(()=> {
                    UIGameManager.Instance.CloseImage(UIGameManager.Instance.GetObj("PlayerTui").GetComponent<CanvasGroup>());
                    UIGameManager.Instance.OpenObj("PlayerTui2");
                    UIGameManager.Instance.ChangeBgPosition(2);
                    StartCoroutine(Delety());
                });
            }
            else
            {
                UIGameManager.Instance.GetObj("PlayerTui").transform.DOMove(end2.position, 2).OnComplete(() => {
                    UIGameManager.Instance.ChangeIsNew("成功之厨师王");
                    // Egg 1 and 2 add a second sprite and a caption to the result; any other value
                    // uses the single-sprite GameCompelete.
                    if (PlayerPrefs.GetInt("Egg") == 1)
                    {
                        UIGameManager.Instance.GameCompelete(sprite, littleSprite, "即将出生的鸡宝宝");
                    }else if (PlayerPrefs.GetInt("Egg") == 2)
                    {
                        UIGameManager.Instance.GameCompelete(sprite, littleSprite2, "臭鸡蛋");
                    }
                    else
                    {
                        UIGameManager.Instance.GameCompelete(sprite);
                    }
                });
            }
        }else
        {
            gameObjects[num + 1].SetActive(true);
        }
    }

    /// <summary>
    /// Second leg, reached only from the rightBtn path: after 0.5 s it moves PlayerTui2 to end2
    /// over 2 s, then picks the result by Egg in the same way as Delety(int).
    /// </summary>
    IEnumerator Delety()
    {
        yield return new WaitForSeconds(0.5f);

        UIGameManager.Instance.GetObj("PlayerTui2").transform.DOMove(end2.position, 2).OnComplete(() => {
            UIGameManager.Instance.ChangeIsNew("成功之厨师王");
            if (PlayerPrefs.GetInt("Egg") == 1)
            {
                UIGameManager.Instance.GameCompelete(sprite, littleSprite, "即将出生的鸡宝宝");
            }
            else if (PlayerPrefs.GetInt("Egg") == 2)
            {
                UIGameManager.Instance.GameCompelete(sprite, littleSprite2, "臭鸡蛋");
            }
            else
            {
                UIGameManager.Instance.GameCompelete(sprite);
            }
        });
    }
}
