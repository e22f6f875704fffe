/*
 * Hiding on the bed: Action swaps the visible player and quilt for a hidden pose, and Deley, after
 * one second, walks the teacher for two seconds to teacherTurn, where the found pose is shown and
 * GameOver is called.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 床上 使用物体：无
/// </summary>
public class Bed : MonoBehaviour
{
    public Transform player;
    public Transform endTransform;
    public Image bedPlayerImage;
    public GameObject hideBedPlayer;
    public GameObject quiltBed;
    public GameObject teacher;
    public GameObject teacherTurn;
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;
        // Cleared first so a second click during the wait or the tween returns early instead of
        // starting another run.
        UIGameManager.Instance.isGameStart = false;
        player.gameObject.SetActive(false);
        quiltBed.SetActive(false);
        hideBedPlayer.SetActive(true);
        StartCoroutine(Deley());
    }

    IEnumerator Deley()
    {
        yield return new WaitForSeconds(1.0f);
        teacher.SetActive(true);
        teacher.transform.DOMove(teacherTurn.transform.position, 2.0f).OnComplete(() => {
            teacher.SetActive(false);
            teacherTurn.SetActive(true);
            hideBedPlayer.SetActive(false);
            bedPlayerImage.gameObject.SetActive(true);
            UIGameManager.Instance.GameOver();
        });
    }
}
