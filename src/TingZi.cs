/*
 * Click-triggered failure: the player lies down and the teacher walks at constant speed to
 * teacherEnd over two seconds. Then teacherEnd is shown and GameOver runs with no sprite.
 * isGameStart is cleared first, so repeat calls return early.
 */
using UnityEngine;
using DG.Tweening;

public class TingZi : MonoBehaviour
{
    public GameObject player;

    public GameObject playerLie;

    public GameObject teacher;

    public GameObject teacherEnd;

    public void Action()
    {
        if(!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        UIGameManager.Instance.isGameStart = false;
        player.SetActive(false);
        playerLie.SetActive(true);
        teacher.SetActive(true);
        teacher.transform.DOMove(teacherEnd.transform.position, 2).SetEase(Ease.Linear).OnComplete(() =>
        {
            teacher.SetActive(false);
            teacherEnd.SetActive(true);
            UIGameManager.Instance.GameOver();

        }); 
    }
}
