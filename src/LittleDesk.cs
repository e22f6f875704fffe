/*
 * Drop target on the small desk that starts one of three timed scenes, chosen by item name. Each
 * branch turns off isGameStart and runs its own coroutine. The "杂志" and "一碗肉" branches end in
 * GameCompelete, and "一碗菜" ends in GameOver. The coin count in UIGameManager.Instance.scene
 * decides whether an extra sprite or title is passed at the end. ActionS24 is a separate entry
 * that moves a figure and turns input back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LittleDesk : DragEvent
{

    public GameObject door;

    public GameObject teacher;

    public GameObject teacherWatchBook;

    public GameObject player;

    public GameObject playerTurn;

    public GameObject book;

    public GameObject womenTeacher;

    public GameObject womenTeacherEat;

    public GameObject womenTeacherFind;

    public Transform playerEnd2;

    public Transform playerEnd;

    public Sprite sprite;

    public Sprite littleSprite;


    /// <summary>
    /// Each branch returns, so only the first matching name runs. Any other item leaves the desk
    /// and input unchanged.
    /// </summary>
    public override void PlayAction()
    {
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "杂志")
        {
            base.PlayAction();
            UIGameManager.Instance.isGameStart = false;
            book.SetActive(true);
            StartCoroutine(Delety());
            return;
        }
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "一碗菜")
        {
            base.PlayAction();
            UIGameManager.Instance.isGameStart = false;
            player.SetActive(false);
            playerTurn.SetActive(true);
            book.SetActive(true);
            StartCoroutine(Delety2());
            return;
        }

        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "一碗肉")
        {
            base.PlayAction();
            UIGameManager.Instance.isGameStart = false;
            player.SetActive(false);
            playerTurn.SetActive(true);
            door.SetActive(true);
            StartCoroutine(Delety3());
            return;
        }


    }



    /// <summary>
    /// After 1 s the teacher and door appear. After 1 s more, the teacher is replaced by
    /// teacherWatchBook and the player turns, followed by a 2 s move toward the teacher's position
    /// before success.
    /// </summary>
    private IEnumerator Delety()
    {
        yield return new WaitForSeconds(1f);
        teacher.SetActive(true);
        door.SetActive(true);
        yield return new WaitForSeconds(1f);
        teacher.SetActive(false);
        book.SetActive(false);
        teacherWatchBook.SetActive(true);
        player.SetActive(false);
        playerTurn.SetActive(true);
        // teacher is inactive by now, but its transform still supplies the target position.
        playerTurn.transform.DOMove(teacher.transform.position, 2).OnComplete(()=>
        {
            door.SetActive(false);
            playerTurn.SetActive(false);
            UIGameManager.Instance.GameCompelete();
        });
    }

    /// <summary>
    /// After 1 s womenTeacher appears, and after another 1 s she switches to the eating pose. A 0.5
    /// s pause and a 1 s move to playerEnd follow, so the failure lands about 3.5 s after the drop.
    /// </summary>
    private IEnumerator Delety2()
    {
        yield return new WaitForSeconds(1f);
        womenTeacher.SetActive(true);
        yield return new WaitForSeconds(1f);
        womenTeacher.SetActive(false);
        book.SetActive(false);
        womenTeacherEat.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        playerTurn.transform.DOMove(playerEnd.position, 1).OnComplete(() =>
        {
            playerTurn.SetActive(false);
            playerEnd.gameObject.SetActive(true);
            womenTeacherEat.SetActive(false);
            womenTeacherFind.SetActive(true);

            // With exactly 3 coins, GameOver also receives littleSprite. Any other count, such as
            // 2 or 4, passes only sprite. Both paths mark the same entry as new.
            if(UIGameManager.Instance.scene.Coin==3)
            {
                UIGameManager.Instance.ChangeIsNew("失败之女老师恶魔");
                UIGameManager.Instance.GameOver(sprite, littleSprite);
                return;
            }
            UIGameManager.Instance.ChangeIsNew("失败之女老师恶魔");
            UIGameManager.Instance.GameOver(sprite);


        });

    }


    /// <summary>
    /// Same two one-second steps as Delety, except the door closes in the second step and the 2 s
    /// move heads to playerEnd2.
    /// </summary>
    private IEnumerator Delety3()
    {
        yield return new WaitForSeconds(1f);
        teacher.SetActive(true);
    
        yield return new WaitForSeconds(1f);
        teacher.SetActive(false);
        door.SetActive(false);
        teacherWatchBook.SetActive(true);
        
        playerTurn.transform.DOMove(playerEnd2.position, 2).OnComplete(() =>
        {
            // With exactly 3 coins, GameCompelete also receives littleSprite and a title string.
            if(UIGameManager.Instance.scene.Coin==3)
            {
                UIGameManager.Instance.GameCompelete(null, littleSprite, "硬币大王");
                return;
            }
            UIGameManager.Instance.GameCompelete();
        });
    }

   /// <summary>
   /// Runs without checking isGameStart. It moves "Muscel1" to "pos1" over two seconds, adds an
   /// entry to scene, and only then re-enables input.
   /// </summary>
   public void ActionS24()
    {
        UIGameManager.Instance.OpenObj("Muscel1");
        UIGameManager.Instance.GetObj("Muscel1").transform.DOMove(UIGameManager.Instance.GetObj("pos1").transform.position, 2).OnComplete(()=>
        {
            UIGameManager.Instance.CloseObj("Muscel1");
            UIGameManager.Instance.scene.Add("肌肉男");
            UIGameManager.Instance.isGameStart = true;

        });
    }
}
