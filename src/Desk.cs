/*
 * Drives two losing sequences at a desk hiding spot. Each stops input through isGameStart, hides
 * the player and shows the hidden-player sprite. Each then moves the teacher with DOTween and
 * calls GameOver from the tween's completion callback.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Desk : MonoBehaviour
{
    public GameObject hideDeskPlayer;
    public GameObject deskPlayer;
    public GameObject Opendoor;
    public GameObject openDoorTeacher;
    public GameObject player;
    public GameObject teacher;
    public GameObject playerCry;
    public void Action()
    {
        UIGameManager.Instance.isGameStart = false;
        UIGameManager.Instance.HidePlayer();
        hideDeskPlayer.gameObject.SetActive(true);
        StartCoroutine(Delety());
    }
    /// <summary>
    /// After two seconds the teacher appears and tweens to playerCry's position over two seconds;
    /// on arrival the walking sprites are swapped for the crying and desk poses before GameOver.
    /// </summary>
    IEnumerator Delety()
    {
        yield return new WaitForSeconds(2);
        teacher.gameObject.SetActive(true);
        teacher.transform.DOMove(playerCry.transform.position, 2).OnComplete(() =>
        {
            player.SetActive(false);
            teacher.SetActive(false);
            playerCry.SetActive(true);
            deskPlayer.SetActive(true);
            UIGameManager.Instance.GameOver();
        });
    }
    /// <summary>
    /// Unlike Action, this shows the teacher at once, moves it linearly toward the open-door
    /// teacher pose, and hides the hiding sprite only at the end.
    /// </summary>
    public void Action2()
    {
        UIGameManager.Instance.isGameStart = false;
        UIGameManager.Instance.HidePlayer();
        hideDeskPlayer.gameObject.SetActive(true);
        teacher.SetActive(true);
        teacher.transform.DOMove(openDoorTeacher.transform.position, 2).SetEase(Ease.Linear).OnComplete(() => {
            teacher.SetActive(false);
            openDoorTeacher.SetActive(true);
            hideDeskPlayer.SetActive(false);
            playerCry.SetActive(true);
            UIGameManager.Instance.GameOver();
        });
    }
}
