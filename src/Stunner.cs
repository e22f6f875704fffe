/*
 * A Prop that reacts to clicks and drops. A click swaps the closePeople group for openPeople and
 * shows stunnerQuestion. Dropping "篮球" consumes it, stops the game, plays the effect, turns both
 * girls, and tweens Teacher to TeacherTurn over 2 s before completing the level. Dropping "医疗箱"
 * consumes it and pauses the game while Stunner1 moves to pos1 over 1 s, then adds "万人迷" to
 * UIGameManager.scene and resumes. GetObj, OpenObj and CloseObj search this object's gameObjects;
 * the "医疗箱" branch uses UIGameManager's lookup instead.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 眩晕器
/// </summary>
public class Stunner : Prop {
    public GameObject stunnerQuestion;
    public GameObject[] closePeople;

    public GameObject[] openPeople;

    public GameObject[] gameObjects;

    //成功完成的图
    public Sprite sprite;
    /// <summary>
    /// Runs after base.OnPointerClick and does not check isGameStart, so it also works while the
    /// game is stopped.
    /// </summary>
    public override void OnPointerClick (PointerEventData eventData) {
        base.OnPointerClick (eventData);
        foreach (GameObject item in closePeople) {
            item.SetActive (false);
        }
        foreach (GameObject item in openPeople) {
            item.SetActive (true);
        }
        stunnerQuestion.SetActive (true);
    }
    public override void PlayAction () {
        if (!UIGameManager.Instance.isGameStart) {
            return;
        }
        if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "篮球") {
            UIGameManager.Instance.currentItemGrid.TakeAway ();
            UIGameManager.Instance.isGameStart = false;
            // Hides this item's own Image once it has been used.
            GetComponent<Image> ().enabled = false;
            //游戏特效        
            SoundManager.Instance.PlayEffect (SoundType.Ji);
            OpenObj ("StunnerJump");
            CloseObj ("Gril1");
            CloseObj ("Gril2");
            OpenObj ("Gril1Turn");
            OpenObj ("Gril2Turn");
            OpenObj ("Teacher");
            GetObj ("Teacher").transform.DOMove (GetObj ("TeacherTurn").transform.position, 2f).OnComplete (() => {

                CloseObj ("Teacher");
                OpenObj ("TeacherTurn");
                UIGameManager.Instance.ChangeIsNew ("成功之鸡你太美");
                UIGameManager.Instance.GameCompelete (sprite);
            });
        }
        if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "医疗箱") {
            UIGameManager.Instance.currentItemGrid.TakeAway ();
            GetComponent<Image> ().enabled = false;
            // Paused only for the 1 s tween; the completion callback sets isGameStart back to
            // true.
            UIGameManager.Instance.isGameStart = false;
            UIGameManager.Instance.OpenObj ("Stunner1");

            UIGameManager.Instance.GetObj ("Stunner1").transform.DOMove (UIGameManager.Instance.GetObj ("pos1").transform.position, 1f).OnComplete (() => {
                UIGameManager.Instance.CloseObj ("Stunner1");
                // Added inside the completion callback, so the entry exists only once Stunner1 has
                // arrived.
                UIGameManager.Instance.scene.Add ("万人迷");
                UIGameManager.Instance.isGameStart = true;
            });
        }
    }

    /// <summary>
    /// Returns the first entry whose name matches, or null.
    /// </summary>
    public GameObject GetObj (string name) {
        for (int i = 0; i < gameObjects.Length; i++) {
            if (gameObjects[i].name == name) {
                return gameObjects[i];
            }
        }
        return null;
    }

    public void CloseObj (string name) {

        GetObj (name).SetActive (false);
    }

    public void OpenObj (string name) {

        GetObj (name).SetActive (true);
    }

}
