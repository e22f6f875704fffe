/*
 * Gas stove target for the kitchen level. Dropping "锅" shows the pot and its drop area. A click
 * matters only once flourSan is active: it stops the game and shows redButton and fair. After 1 s,
 * Delety plays the fire effect, swaps NPC1 and NPC2 for NPC3 and NPC4, shows boom, and completes
 * the level with sprite.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 燃气灶
/// </summary>
public class GasCooker : DragEvent {
    public GameObject flourSan;
    public GameObject redButton;
    public GameObject fair;
    public GameObject boom;
    public GameObject pot;
    public GameObject potArea;

    public Sprite sprite;

    public GameObject NPC1; // 煮菜的人.    
    public GameObject NPC2; // 煮菜的人.    
    public GameObject NPC3; // 煮菜的人被炸飞.    
    public GameObject NPC4; // 煮菜的人被炸飞.    
    public void ClickPlayAction () {
        if (!UIGameManager.Instance.isGameStart) {
            return;
        }
        //玩家做饮食灾难
        if (flourSan.activeSelf) {
            // Cleared before the 1 s delay, so repeated clicks return early and cannot start a
            // second Delety.
            UIGameManager.Instance.isGameStart = false;
            redButton.SetActive (true);
            fair.SetActive (true);
            StartCoroutine (Delety ());
        }

    }

    IEnumerator Delety () {
        yield return new WaitForSeconds (1.0f);

        //游戏特效
        SoundManager.Instance.PlayEffect (SoundType.Fire);
        NPC1.SetActive (false);
        NPC2.SetActive (false);
        NPC3.SetActive (true);
        NPC4.SetActive (true);
        boom.SetActive (true);
        UIGameManager.Instance.ChangeIsNew ("成功之面粉爆炸");
        UIGameManager.Instance.GameCompelete (sprite);
    }

    public override void PlayAction () {

        // Any other item is ignored, and base.PlayAction is not called.
        if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "锅") {

            base.PlayAction ();
            pot.SetActive (true);
            potArea.SetActive (true);
        }

    }
}
