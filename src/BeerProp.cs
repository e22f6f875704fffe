/*
 * A beer prop that only reacts to the item named 剪刀: dropping it closes this image and reveals
 * poolBeer and rubsh. OnPoorBeer stops play, hides the player and reopens the image, then picks
 * the ending by whether rubsh is still active: inactive sends the teacher to teacherEnd over four
 * seconds and GameCompelete, active sends it to teacherTurn over two seconds and GameOver.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 啤酒 使用物体：剪刀
/// </summary>
public class BeerProp : DragEvent
{
    public Transform player;
    public Transform endPosition;
    public CanvasGroup canvasGroup;
    public GameObject poolBeer;
    public GameObject beer;
    public GameObject playerBeer;
    public GameObject rubsh;//一次性剃须刀
    public GameObject teacher;
    public GameObject teacherTurn;
    public GameObject teacherEnd;

    public override void PlayAction()
    {
        // Any other held item leaves the scene untouched, and base.PlayAction runs only on a
        // match.
        if (UIGameManager.Instance.currentItemGrid.GetItem().name=="剪刀")
        {
            base.PlayAction();
            UIGameManager.Instance.CloseImage(canvasGroup);
            poolBeer.SetActive(true);
            rubsh.SetActive(true);
        }

    }

    IEnumerator Delety(bool isSuccess)
    {
        yield return new WaitForSeconds(1.0f);
        if (isSuccess)
        {
            teacher.SetActive(true);
            teacher.transform.DOMove(teacherEnd.transform.position, 4.0f).OnComplete(() => {
                UIGameManager.Instance.GameCompelete();
            });
        }
        else
        {
            teacher.SetActive(true);
            teacher.transform.DOMove(teacherTurn.transform.position, 2.0f).OnComplete(() => {
                teacher.SetActive(false);
                teacherTurn.SetActive(true);
                UIGameManager.Instance.CloseImage(canvasGroup);
                playerBeer.SetActive(true);
                UIGameManager.Instance.GameOver();
            });
        }
    }

    /// <summary>
    /// 给酒这个动作
    /// </summary>
    public void OnPoorBeer()
    {
        //单击一个按钮
        UIGameManager.Instance.isGameStart = false;
        poolBeer.SetActive(false);
        player.gameObject.SetActive(false);
        UIGameManager.Instance.OpenImage(canvasGroup);
        // The outcome hangs on rubsh: PlayAction switches it on, so the success branch needs it
        // switched off again before this press.
        if (rubsh.activeSelf ==false)
        {
            StartCoroutine(Delety(true));
        }
        else
        {
            StartCoroutine(Delety(false));
            
        }

    }
}
