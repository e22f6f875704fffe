/*
 * Dropping the item named 作业本 here sends the seated teacher out: play pauses, the item and the
 * hand are removed, and the image canvas closes. Delety swaps poses after half a second and walks
 * the turned teacher to endPoint with the door open.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class WomenTeacher : Prop
{
    public GameObject womenTeacherUp;
    public GameObject womenTeacherTurn;
    public GameObject opendoor;
    public GameObject teacher;

    public Transform endPoint;
    public GameObject hand;
    public override void PlayAction()
    {
        base.PlayAction();
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "作业本")
        {
            UIGameManager.Instance.isGameStart = false;
            UIGameManager.Instance.currentItemGrid.TakeAway();
            hand.SetActive(false);
            UIGameManager.Instance.CloseImage(canvas);
            womenTeacherUp.SetActive(true);
            StartCoroutine(Delety());
        }
    }
    IEnumerator Delety()
    {
        yield return new WaitForSeconds(.5f);
        womenTeacherUp.SetActive(false);
        womenTeacherTurn.SetActive(true);
        teacher.SetActive(false);
        opendoor.SetActive(true);
        womenTeacherTurn.transform.DOMove(endPoint.position, 1).SetEase(Ease.Linear).OnComplete(() =>
        {
            womenTeacherTurn.SetActive(false);
            opendoor.SetActive(false);
            // Unlike the other drop sequences, this one resumes play, and it hides both the canvas
            // and this object so neither is shown again.
            UIGameManager.Instance.isGameStart = true;
            canvas.gameObject.SetActive(false);
            gameObject.SetActive(false);
        });
    }
}
