/*
 * Handles the bird's nest, where the item in the selected inventory slot is used on the nest.
 * EnterAction1 stores Action as UIGameManager's enterAction, so whatever invokes that delegate
 * runs Action. Action branches on the held item's name and toggles objects that it finds by name
 * in gameObjects. Action2 is the follow-up tap: once the bird is gone and the whistle is showing,
 * it puts prop into ItemPack and hides the whistle and the fallen nest.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// 鸟窝
/// </summary>
public class BirdHome : MonoBehaviour {
    /// <summary>
    /// Scene objects addressed by their GameObject name; every name passed to GetObj, OpenObj or
    /// CloseObj is looked up here.
    /// </summary>
    public GameObject[] gameObjects;

    //隐藏的物体
    public GameObject[] hideItem;
    public Prop prop;

    /// <summary>
    /// Plain assignment replaces any delegate already stored in enterAction, so only the latest
    /// registration runs.
    /// </summary>
    public void EnterAction1 () {
        UIGameManager.Instance.enterAction = Action;
    }

    public void Action () {

        // Ignores input while isGameStart is false.
        if (!UIGameManager.Instance.isGameStart) {
            return;
        }

        // Worm: consumes the item and swaps the sitting Bird for BirdFly, which leaves Bird
        // inactive for the later stone and Action2 checks.
        if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "蚯蚓") {
            UIGameManager.Instance.currentItemGrid.TakeAway ();
            CloseObj ("Bird");
            OpenObj ("BirdFly");
        } else if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "小石头") {

            // Stone while the bird is still present: the teacher tweens to TeacherTurn's position
            // over 2 s after a 0.5 s delay, and only on completion are the turned poses shown and
            // GameOver called.
            if (GetObj ("Bird").activeSelf) {
                UIGameManager.Instance.currentItemGrid.TakeAway ();
                CloseObj ("Bird");
                OpenObj ("Bird2");
                OpenObj ("Teacher");
                GetObj ("Teacher").transform.DOMove (GetObj ("TeacherTurn").transform.position, 2f).SetDelay (0.5f).OnComplete (() => {
                    CloseObj ("Teacher");
                    OpenObj ("TeacherTurn");
                    CloseObj ("Player");
                    OpenObj ("PlayerTurn");
                    //游戏失败
                    UIGameManager.Instance.GameOver (null);
                });
            } else if (GetObj ("Whistle").activeSelf) {
                // Whistle already showing: the stone is not consumed and nothing changes.
                return;
            } else {
                // Bird gone and no whistle: the stone knocks the nest down, hiding this
                // component's Image and BirdHome and showing BirdHomeDown and Riband.
                UIGameManager.Instance.currentItemGrid.TakeAway ();
                GetComponent<Image> ().enabled = false;
                OpenObj ("BirdHomeDown");
                OpenObj ("Riband");
                CloseObj ("BirdHome");
            }
        }

    }

    public void Action2 () {
        // Acts only while Bird is inactive and Whistle is active; hiding Whistle afterwards makes
        // a second tap do nothing.
        if (!GetObj ("Bird").activeSelf && GetObj ("Whistle").activeSelf) {

            ItemPack.Instance.PutIn (prop);
            CloseObj ("Whistle");
            CloseObj ("BirdHomeDown");
        }
    }

    /// <summary>
    /// Linear search by name that returns the first match, or null when none matches.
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
