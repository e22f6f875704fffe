/*
 * The cooking pot, a DragEvent target whose PlayAction branches on the name of the dropped item.
 * Flour sets isUse, which Fan reads, and shows flour, or flourSan if the fan is already on. The
 * cooking chain checks the step before it: oil needs Fire, tomato needs Oil1, sugar needs FanQie1,
 * and every egg needs Sugar1; a step out of order calls GameOver. Only "乌鸡蛋" dropped after Sugar1
 * wins, clearing the cooking objects and running Delety's short animation before GameCompelete.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 锅
/// </summary>
public class Pot : DragEvent {
    /// <summary>
    /// 面粉
    /// </summary>
    public GameObject flour;
    public GameObject flourSan;
    public GameObject fanOpen;

    //成功完成的图
    public Sprite successSprite;

    //失败完成的图
    public Sprite faileSprite;

    /// <summary>
    /// Set once flour is dropped; Fan moves the flour objects only while this is true.
    /// </summary>
    [HideInInspector]
    public bool isUse;
    public override void PlayAction () {

        if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "面粉") {
            isUse = true;
            base.PlayAction ();
            flour.SetActive (true);
            // Covers flour dropped while the fan is already on; Fan.Action covers the fan being
            // switched on afterwards.
            if (fanOpen.activeSelf) {
                flour.SetActive (false);
                flourSan.SetActive (true);
            }
        }
        //植物油
        else if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "植物油") {
            base.PlayAction ();
            // Oil counts only when Fire is active; for example, oil dropped before Fire is shown
            // goes straight to GameOver.
            if (UIGameManager.Instance.GetObj ("Fire").activeSelf == true) {
                UIGameManager.Instance.OpenObj ("Oil1");
            } else {
                GameOver ();
            }
        }
        //番茄
        else if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "番茄") {
            base.PlayAction ();
            if (UIGameManager.Instance.GetObj ("Oil1").activeSelf == true) {
                UIGameManager.Instance.OpenObj ("FanQie1");
            } else {
                GameOver ();
            }
        }
        //白糖
        else if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "白糖") {
            base.PlayAction ();
            if (UIGameManager.Instance.GetObj ("FanQie1").activeSelf == true) {
                UIGameManager.Instance.OpenObj ("Sugar1");
            } else {
                GameOver ();
            }
        }
        //快孵化的乌鸡蛋
        else if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "马上变宝宝的乌鸡蛋") {

            // Both outcomes end in GameOver; with Sugar1 active, "Chicken" is shown first.
            base.PlayAction ();
            if (UIGameManager.Instance.GetObj ("Sugar1").activeSelf == true) {
                UIGameManager.Instance.OpenObj ("Chicken");
                GameOver ();
            } else {
                GameOver ();
            }
        }
        //坏掉的乌鸡蛋
        else if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "坏掉的乌鸡蛋") {

            // Same as the previous egg, but shows "Bad" before GameOver.
            base.PlayAction ();
            if (UIGameManager.Instance.GetObj ("Sugar1").activeSelf == true) {
                UIGameManager.Instance.OpenObj ("Bad");
                GameOver ();
            } else {
                GameOver ();
            }
        }
        //乌鸡蛋
        else if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "乌鸡蛋") {

            base.PlayAction ();
            if (UIGameManager.Instance.GetObj ("Sugar1").activeSelf == true) {
                // Stops input before clearing the cooking objects, so nothing else reacts during
                // the animation in Delety.
                UIGameManager.Instance.isGameStart = false;
                UIGameManager.Instance.CloseObj ("Oil1");
                UIGameManager.Instance.CloseObj ("Fire");
                UIGameManager.Instance.CloseObj ("FanQie1");
                UIGameManager.Instance.CloseObj ("Sugar1");
                UIGameManager.Instance.OpenObj ("Good");
                StartCoroutine (Delety ());
            } else {
                GameOver ();
            }
        }

    }

    /// <summary>
    /// Waits 0.5 s, then shows PlayerTake1 to PlayerTake4 at 0.1 s each, hiding Plate at the second
    /// frame; completion fires about 0.8 s after the winning drop.
    /// </summary>
    IEnumerator Delety () {
        yield return new WaitForSeconds (0.5f);
        UIGameManager.Instance.CloseObj ("Player");
        UIGameManager.Instance.CloseImage (GetComponent<CanvasGroup> ());
        UIGameManager.Instance.OpenObj ("PlayerTake1");
        yield return new WaitForSeconds (0.1f);
        UIGameManager.Instance.CloseObj ("PlayerTake1");
        UIGameManager.Instance.CloseObj ("Plate");
        UIGameManager.Instance.OpenObj ("PlayerTake2");
        yield return new WaitForSeconds (0.1f);
        UIGameManager.Instance.CloseObj ("PlayerTake2");
        UIGameManager.Instance.OpenObj ("PlayerTake3");
        yield return new WaitForSeconds (0.1f);
        UIGameManager.Instance.CloseObj ("PlayerTake3");
        UIGameManager.Instance.OpenObj ("PlayerTake4");
        UIGameManager.Instance.ChangeIsNew ("成功之厨师王");
        UIGameManager.Instance.GameCompelete (successSprite);
    }

    /// <summary>
    /// Shared failure path: stops the game, swaps the player and teacher for PlayerGanGa and
    /// TeacherAngle, marks the "失败之厨师帽" ending, and shows faileSprite.
    /// </summary>
    public void GameOver () {
        UIGameManager.Instance.isGameStart = false;
        UIGameManager.Instance.CloseObj ("Player");
        UIGameManager.Instance.CloseObj ("Teacher");
        UIGameManager.Instance.OpenObj ("PlayerGanGa");
        UIGameManager.Instance.OpenObj ("TeacherAngle");
        UIGameManager.Instance.ChangeIsNew ("失败之厨师帽");
        UIGameManager.Instance.GameOver (faileSprite);
    }
}
