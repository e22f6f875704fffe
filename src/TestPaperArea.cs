/*
 * Success sequence for the item named 卷子: the base drop action runs for any item, then this item
 * stops play, is removed and forntTestPaper appears. Delety shows the teacher at the open door
 * after two seconds and switches to the teacher inside one second later. It then walks the turned
 * player to playerEndPosition before GameCompelete.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class TestPaperArea : Prop
{
    public GameObject openDoor;
    public GameObject openDoorTeacher;
    public GameObject forntTestPaper;
    public GameObject teacher;
    public GameObject player;
    public GameObject playerTurn;
    public Transform teacherEndPosition;
    public Transform playerEndPosition;
    public override void PlayAction()
    {
        base.PlayAction();
        if(UIGameManager.Instance.currentItemGrid.GetItem().name == "卷子")
        {
            SoundManager.Instance.PlayEffect(SoundType.JuanZi);
            UIGameManager.Instance.isGameStart = false;
            UIGameManager.Instance.currentItemGrid.TakeAway();
            forntTestPaper.SetActive(true);
            StartCoroutine(Delety());
        }
    }
    IEnumerator Delety()
    {
        yield return new WaitForSeconds(2f);
        openDoorTeacher.SetActive(true);
        openDoor.SetActive(true);
        yield return new WaitForSeconds(1f);
        openDoorTeacher.SetActive(false);
        teacher.SetActive(true);
        player.SetActive(false);
        playerTurn.SetActive(true);
        // The door and the turned player are hidden only once the walk ends, just before
        // completion.
        playerTurn.transform.DOMove(playerEndPosition.position, 2).SetEase(Ease.Linear).OnComplete(() =>
        {
            playerTurn.SetActive(false);
            openDoor.SetActive(false);
            UIGameManager.Instance.GameCompelete();
        });

    }
}
