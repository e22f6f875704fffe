/*
 * Hiding on the upper bed: Action hides the player and the quilt and shows the hidden pose, then
 * Delety waits one second before tweening the teacher to teacherTurn for two seconds, where
 * bedUpPlayer replaces the hidden pose and GameOver runs.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 床上 使用物体：无
/// </summary>
public class BedUp : MonoBehaviour
{
    public GameObject player;
    public GameObject bedUpPlayer;
    public GameObject hideBedUpPlayer;
    public GameObject quiltUp;
    public GameObject teacher;//老师
    public GameObject teacherTurn;//老师的目标点
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;
        // Cleared before the coroutine starts, so repeated clicks return early and never start a
        // second teacher walk.
        UIGameManager.Instance.isGameStart = false;
        player.SetActive(false);//主人公隐藏
        quiltUp.SetActive(false);//被子隐藏
        hideBedUpPlayer.SetActive(true);//主人公躲在床上
        StartCoroutine(Delety());
    }
    IEnumerator Delety()
    {
        yield return new WaitForSeconds(1.0f);
        teacher.SetActive(true);
        teacher.transform.DOMove(teacherTurn.transform.position, 2.0f).OnComplete(()=> {
            teacher.SetActive(false);
            teacherTurn.SetActive(true);
            hideBedUpPlayer.SetActive(false);
            bedUpPlayer.SetActive(true);
            UIGameManager.Instance.GameOver();
        });
    }
}
