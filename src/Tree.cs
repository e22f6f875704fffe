/*
 * A tree that axes are dropped on through DragEvent. Each axe plays the sound, calls
 * base.PlayAction and hides the player, then starts a take-and-chop animation. "铜斧头" and "银斧头" run
 * PlayAni with isGold false, which ends with the teacher walking over and GameOver. "金斧头" takes
 * the isGold branch: the tree is felled, Wind is shown, clicks move from this tree's Image to
 * MoonArea's, and the game resumes. "斧头" runs PlayAniS21 on UIGameManager's objects and puts prop
 * into ItemPack. OpenGameObject and GetGameObject search showItem, and CloseGameObject searches
 * hideItem.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 树
/// </summary>
public class Tree : DragEvent {
    //显示的物体
    public GameObject[] showItem;

    //隐藏的物体
    public GameObject[] hideItem;

    //道具
    public Prop prop;
    /// <summary>
    /// A drop of any other item does nothing and skips base.PlayAction.
    /// </summary>
    public override void PlayAction () {

        //铜斧头砍树
        if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "铜斧头") {

            //游戏特效
            SoundManager.Instance.PlayEffect (SoundType.CutTree);
            base.PlayAction ();
            //玩家消失
            UIGameManager.Instance.HidePlayer ();
            //拿斧头动画，砍树动画
            StartCoroutine (PlayAni (GetGameObject ("PlayerTakeCopper"), GetGameObject ("PlayerCutCopper"), false));
        }
        //银斧头砍树
        else if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "银斧头") {
            //游戏特效
            SoundManager.Instance.PlayEffect (SoundType.CutTree);
            base.PlayAction ();
            //玩家消失
            UIGameManager.Instance.HidePlayer ();
            //拿斧头动画，砍树动画
            StartCoroutine (PlayAni (GetGameObject ("PlayerTakeSilver"), GetGameObject ("PlayerCutSilver"), false));
        }
        //金斧头砍树
        else if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "金斧头") {
            //游戏特效
            SoundManager.Instance.PlayEffect (SoundType.CutTree);
            base.PlayAction ();
            //玩家消失
            UIGameManager.Instance.HidePlayer ();
            //拿斧头动画，砍树动画
            StartCoroutine (PlayAni (GetGameObject ("PlayerTakeGold"), GetGameObject ("PlayerCutGold"), true));
        }
        //修复的斧头
        else if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "斧头") {
            SoundManager.Instance.PlayEffect (SoundType.CutTree);
            base.PlayAction ();
            //玩家消失
            UIGameManager.Instance.HidePlayer ();
            // This branch gets take and cut through UIGameManager, not from showItem.
            StartCoroutine (PlayAniS21 (UIGameManager.Instance.GetObj ("PlayerTake"), UIGameManager.Instance.GetObj ("PlayerCut")));
        }
    }

    /// <summary>
    /// Two take-and-chop cycles of 0.2 s frames, 0.8 s in total; then prop goes into ItemPack,
    /// TreeGood is replaced by TreeBad, and Player is shown again. isGameStart is left unchanged.
    /// </summary>
    IEnumerator PlayAniS21 (GameObject take, GameObject cut) {
        take.SetActive (true);
        yield return new WaitForSeconds (0.2f);
        take.SetActive (false);
        cut.SetActive (true);
        yield return new WaitForSeconds (0.2f);
        cut.SetActive (false);
        take.SetActive (true);
        yield return new WaitForSeconds (0.2f);
        take.SetActive (false);
        cut.SetActive (true);
        yield return new WaitForSeconds (0.2f);

        ItemPack.Instance.PutIn (prop);
        cut.SetActive (false);
        UIGameManager.Instance.CloseObj ("TreeGood");
        UIGameManager.Instance.OpenObj ("TreeBad");
        UIGameManager.Instance.OpenObj ("Player");
    }

    /// <summary>
    /// Deactivates every hideItem entry with that name; an unknown name is ignored.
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

    IEnumerator PlayAni (GameObject take, GameObject cut, bool isGold = false) {
        // Stopped before the first frame, so no other input is handled during the chop.
        UIGameManager.Instance.isGameStart = false;
        // Waits one frame before the take pose is shown.
        yield return 0;
        take.SetActive (true);
        yield return new WaitForSeconds (0.2f);
        take.SetActive (false);
        cut.SetActive (true);
        yield return new WaitForSeconds (0.2f);
        cut.SetActive (false);
        take.SetActive (true);
        yield return new WaitForSeconds (0.2f);
        take.SetActive (false);
        cut.SetActive (true);
        yield return new WaitForSeconds (0.2f);
        // Axes other than gold: Teacher moves along x only, to TeacherTurn's x over 2 s, then
        // GameOver is called while the game stays stopped.
        if (isGold == false) {
            OpenGameObject ("Teacher");
            GetGameObject ("Teacher").transform.DOMoveX (GetGameObject ("TeacherTurn").transform.position.x, 2f).OnComplete (() => {
                CloseGameObject ("Teacher");
                OpenGameObject ("TeacherTurn");
                //游戏失败
                UIGameManager.Instance.GameOver (null);
            });
        } else {

            CloseGameObject ("GoodTree");
            CloseGameObject ("Clound");
            OpenGameObject ("BadTree");
            OpenGameObject ("Wind");
            // Moves raycast hits from this tree to MoonArea, so later clicks reach MoonArea
            // instead of the felled tree.
            GetGameObject ("MoonArea").GetComponent<Image> ().raycastTarget = true;
            GetComponent<Image> ().raycastTarget = false;
            cut.SetActive (false);
            GetGameObject ("Player").SetActive (true);
            // Only the gold path restores isGameStart, which lets play continue.
            UIGameManager.Instance.isGameStart = true;
        }
    }
}
