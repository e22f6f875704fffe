/*
 * Handles taps on a ladder prop and branches on the GameObject's name. The left ladder ends the
 * game if muscle is visible; otherwise it goes into ItemPack. The right ladder plays a
 * climb-and-watch scene that ends in GameCompelete. Any tap is ignored while isGameStart is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Ladder : Prop
{
    public GameObject muscle;
    public GameObject muscleShank;
    public Sprite sprite;
    public GameObject player;
    public GameObject playerWatch;
    public GameObject teacher;
    public GameObject teacherEnd;
    public GameObject playerUp;

    public override void OnPointerClick(PointerEventData eventData)
    {
        if(!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        base.OnPointerClick(eventData);
        if (gameObject.name=="LeftLadder")
        {
            // With muscle showing, the left ladder is not collected and the game fails instead.
            if(muscle.activeSelf)
            {
                UIGameManager.Instance.isGameStart = false;
                muscle.SetActive(false);
                muscleShank.SetActive(true);
                UIGameManager.Instance.ChangeIsNew("失败之亭子肌肉男");
                UIGameManager.Instance.GameOver(sprite);
                return;
            }
            ItemPack.Instance.PutIn (this);
            gameObject.SetActive(false);
            return;
        }

        if(gameObject.name=="RightLadder")
        {
            // Turning the flag off before the coroutine blocks further taps during the 0.6 s climb
            // and the 2 s teacher move.
            UIGameManager.Instance.isGameStart = false;
            player.SetActive(false);
            StartCoroutine(Delety());
        }


    }

    private IEnumerator Delety()
    {
        playerUp.SetActive(true);
        yield return new WaitForSeconds(0.6f); 
        playerUp.SetActive(false);
        playerWatch.SetActive(true);
        teacher.SetActive(true);
        // The linear ease keeps the teacher at a constant speed over two seconds. Success fires
        // only after the move completes.
        teacher.transform.DOMove(teacherEnd.transform.position, 2).SetEase(Ease.Linear).OnComplete(()=>
        {
            teacher.SetActive(false);
            UIGameManager.Instance.ChangeIsNew("成功之亭子");
            UIGameManager.Instance.GameCompelete(sprite);

        }); ;

    }
 
}
