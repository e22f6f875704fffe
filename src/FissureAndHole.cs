/*
 * Runs the crack-and-hole puzzle as a DragEvent target. Dropping "铜斧头" on an active Hole1, or
 * "银斧头" on an active Hole2, closes that hole and opens the next fissure; the Fissure*Action
 * methods turn each fissure into its hole, giving Fissure1, Hole1, Fissure2, Hole2, Fissure3,
 * Hole3. ClickHole is the failure path: it stops the game, shows PlayerDown and, through Delety,
 * tweens MieBa to mieBaEnd before GameOver. Objects are opened only from showItem and closed only
 * from hideItem, so each name must be in the right array.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 裂缝和洞
/// </summary>
public class FissureAndHole : DragEvent {
    //显示的物体
    public GameObject[] showItem;

    //隐藏的物体
    public GameObject[] hideItem;

    //灭霸
    public Transform mieBaEnd;

    //UI完成图片
    public Sprite sprite;

    /// <summary>
    /// Each branch calls base.PlayAction only when the held item matches the active hole; any other
    /// drop leaves the scene unchanged.
    /// </summary>
    public override void PlayAction () {
        //Hole1
        if (GetGameObject ("Hole1").activeSelf == true && UIGameManager.Instance.currentItemGrid.GetItem ().name == "铜斧头") {
            base.PlayAction ();
            CloseGameObject ("Hole1");
            OpenGameObject ("Fissure2");
        }
        //Hole2
        else if (GetGameObject ("Hole2").activeSelf == true && UIGameManager.Instance.currentItemGrid.GetItem ().name == "银斧头") {
            base.PlayAction ();
            CloseGameObject ("Hole2");
            OpenGameObject ("Fissure3");
        }
    }
    public void Fissure1Action () {
        CloseGameObject ("Fissure1");
        OpenGameObject ("Hole1");
    }
    public void Fissure2Action () {
        CloseGameObject ("Fissure2");
        OpenGameObject ("Hole2");
    }
    public void Fissure3Action () {
        CloseGameObject ("Fissure3");
        OpenGameObject ("Hole3");
    }
    /// <summary>
    /// Deactivates every entry in hideItem with that name, so duplicates all close; an unknown name
    /// is ignored.
    /// </summary>
    public void CloseGameObject (string name) {
        for (int i = 0; i < hideItem.Length; i++) {
            if (hideItem[i].name == name) {
                hideItem[i].SetActive (false);
            }
        }
    }
    public void OpenGameObject (string name) {
        for (int i = 0; i < showItem.Length; i++) {
            if (showItem[i].name == name) {
                showItem[i].SetActive (true);
            }
        }

    }
    /// <summary>
    /// Searches showItem only; when nothing matches it returns a new empty GameObject rather than
    /// null.
    /// </summary>
    public GameObject GetGameObject (string name) {
        for (int i = 0; i < showItem.Length; i++) {
            if (showItem[i].name == name) {
                return showItem[i];
            }
        }
        return new GameObject ();
    }

    public void ClickHole () {
        if (!UIGameManager.Instance.isGameStart) {
            return;
        }
        // Cleared first so that further clicks and drops are ignored during the fall sequence.
        UIGameManager.Instance.isGameStart = false;
        UIGameManager.Instance.HidePlayer ();
        OpenGameObject ("PlayerDown");
        StartCoroutine (Delety ());
    }

    IEnumerator Delety () {
        yield return new WaitForSeconds (0.5f);
        OpenGameObject ("MieBa");
        // MieBa starts moving 0.5 s after it appears and moves for 0.5 s, so GameOver fires about
        // 1.5 s after ClickHole.
        GetGameObject ("MieBa").transform.DOMove (mieBaEnd.position, 0.5f).SetDelay (0.5f).OnComplete (() => {
            //游戏失败
            UIGameManager.Instance.ChangeIsNew ("失败之墓地灭霸");
            UIGameManager.Instance.GameOver (sprite);
        });
    }

    public void Enter () {
        // Registers PlayAction as UIGameManager.enterAction, replacing any earlier handler.
        UIGameManager.Instance.enterAction = PlayAction;
    }
}
