/*
 * A clickable flour item. After the base Prop click handling, if the game is running and the
 * teacher is present, the player is caught: teacherDiscovery is placed where the teacher stood and
 * GameOver is called. Otherwise the flour goes into ItemPack and its scene object is hidden.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 面粉
/// </summary>
public class FlourProp : Prop {

    public GameObject teacher;
    public GameObject teacherDiscovery;
    public GameObject player;
    public GameObject playerTurn;
    public override void OnPointerClick (PointerEventData eventData) {
        base.OnPointerClick (eventData);
        // Checked after base.OnPointerClick, so the base handling runs even when the game is
        // stopped.
        if (!UIGameManager.Instance.isGameStart) {
            return;
        }
        if (teacher.activeSelf == true) {
            UIGameManager.Instance.isGameStart = false;
            player.SetActive (false);
            playerTurn.SetActive (true);
            teacher.SetActive (false);
            // Copies the teacher's position so the discovery pose appears in the same spot.
            teacherDiscovery.transform.position = teacher.transform.position;
            teacherDiscovery.SetActive (true);
            UIGameManager.Instance.GameOver (null);
        } else {
            print (UIGameManager.Instance.isGameStart);
            ItemPack.Instance.PutIn (this);
            gameObject.SetActive (false);
        }
    }
}
