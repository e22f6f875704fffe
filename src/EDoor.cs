/*
 * Drives a classroom door across several levels, each level wired to its own public method.
 * Action, Action(GameObject) and ActionS8 are one-shot failures: each clears isGameStart, reveals
 * teacherOpen and playerDiscovery, and calls GameOver. ActionS9 toggles the door and, while it is
 * open, runs PlayAnimation, which alternates the player and the teacher until the door closes.
 * ActionS24 waits until all three stones are inactive, opens the door and switches the background
 * through Delety; ActionS24Door1 plays the escape and completes the level through Escepe.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 201的门
/// </summary>
public class EDoor : MonoBehaviour {
    public GameObject teacherOpen;
    public GameObject teacher;
    /// <summary>
    /// 发现的图片
    /// </summary>
    public GameObject playerDiscovery;
    /// <summary>
    /// 玩家
    /// </summary>
    public GameObject player;
    public GameObject doorOpen;
    public GameObject doorClose;
    //门的开关状态
    private bool state;
    //成功完成的图
    public Sprite sprite;

    /// <summary>
    /// Counts how often ActionS9 has shown playerDiscovery; because of the &lt; 1 check, the
    /// discovery image appears only on the first opening.
    /// </summary>
    private int num;

    //游戏任务1
    public void Action () {
        if (!UIGameManager.Instance.isGameStart) {
            return;
        }
        UIGameManager.Instance.isGameStart = false;
        doorClose.SetActive (false);
        doorOpen.SetActive (true);
        teacherOpen.SetActive (true);
        player.SetActive (false);
        playerDiscovery.SetActive (true);

        //游戏失败
        UIGameManager.Instance.GameOver (null);
    }

    //游戏任务8,只触发一次
    public void Action (GameObject door) {
        if (!UIGameManager.Instance.isGameStart) {
            return;
        }
        UIGameManager.Instance.isGameStart = false;
        teacherOpen.SetActive (true);
        // The caller passes the open-door object to show, instead of this method using doorOpen.
        door.SetActive (true);
        player.SetActive (false);
        playerDiscovery.SetActive (true);
        //游戏失败
        UIGameManager.Instance.GameOver (null);
    }

    //游戏任务8
    public void ActionS8 () {
        if (!UIGameManager.Instance.isGameStart) {
            return;}
        UIGameManager.Instance.isGameStart = false;
        doorClose.SetActive (false);
        doorOpen.SetActive (true);
        // Unlike Action, this also hides the standing teacher before teacherOpen is shown.
        teacher.SetActive (false);
        teacherOpen.SetActive (true);
        player.SetActive (false);
        playerDiscovery.SetActive (true);
        //游戏失败
        UIGameManager.Instance.GameOver (null);

    }

    //游戏任务9
    public void ActionS9 () {

        // Flip first, then drive both door sprites from the new value so exactly one of them is
        // visible.
        state = !state;
        doorClose.SetActive (!state);
        doorOpen.SetActive (state);
        if (state) {
            player.SetActive (true);
            if (num < 1) {
                playerDiscovery.SetActive (true);
                num++;
            }

            // Started by method name so the StopCoroutine(string) call below can stop it.
            StartCoroutine ("PlayAnimation");

        } else {
            // Without this, a pending wait inside PlayAnimation could resume and show the player
            // again after it is hidden here.
            StopCoroutine ("PlayAnimation");
            player.SetActive (false);
            teacher.SetActive (false);
            playerDiscovery.SetActive (false);

        }

    }

    private IEnumerator PlayAnimation () {
        // Each pass shows the player for 2 s, then the teacher for 1 s, repeating while the door
        // stays open.
        while (state) {
            yield return new WaitForSeconds (2);
            player.SetActive (false);
            teacher.SetActive (true);
            yield return new WaitForSeconds (1);
            player.SetActive (true);
            teacher.SetActive (false);
        }
    }

    //游戏任务24 三个石头都消失后打开门，切换场景
    public void ActionS24 () {
        // All three stones must be inactive; an earlier call does nothing, so it is safe to call
        // after each stone is cleared.
        if (UIGameManager.Instance.GetObj ("Stone1").activeSelf == false &&
            UIGameManager.Instance.GetObj ("Stone2").activeSelf == false &&
            UIGameManager.Instance.GetObj ("Stone3").activeSelf == false) {

            UIGameManager.Instance.OpenObj ("OpenDoor");
            StartCoroutine (Delety ());
        }
    }

    /// <summary>
    /// After 0.5 s, swaps bg1 for bg2, passes bg2 to ChangeBg, and overwrites the first two entries
    /// of imagePosition with (500,0,0) and (-500,0,0).
    /// </summary>
    IEnumerator Delety () {
        yield return new WaitForSeconds (0.5f);
        UIGameManager.Instance.CloseObj ("bg1");
        UIGameManager.Instance.OpenObj ("bg2");
        UIGameManager.Instance.ChangeBg (UIGameManager.Instance.GetObj ("bg2"));
        UIGameManager.Instance.imagePosition[0] = new Vector3 (500, 0, 0);
        UIGameManager.Instance.imagePosition[1] = new Vector3 (-500, 0, 0);
    }

    //游戏任务24，走楼梯逃生
    public void ActionS24Door1 () {
        UIGameManager.Instance.CloseObj ("Player");
        UIGameManager.Instance.OpenObj ("BG1Player");
        StartCoroutine (Escepe ());

    }

    /// <summary>
    /// Shows BG1Player for 2 s before hiding it, marking the ending and completing the level with
    /// sprite.
    /// </summary>
    IEnumerator Escepe () {
        yield return new WaitForSeconds (2f);
        UIGameManager.Instance.CloseObj ("BG1Player");
        UIGameManager.Instance.ChangeIsNew ("理智逃生");
        UIGameManager.Instance.GameCompelete (sprite);
    }
}
