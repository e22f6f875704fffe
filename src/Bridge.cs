/*
 * Ends the bridge level on a tap. It clears isGameStart, then picks success or failure by whether
 * PlayerChange is active. It shows the matching player pose, marks the matching ending through
 * ChangeIsNew, and passes successSprite to GameCompelete or faileSprite to GameOver. GetObj finds
 * scene objects by name in gameObjects.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 桥
/// </summary>
public class Bridge : MonoBehaviour {
    public GameObject[] gameObjects;

    //成功完成的图
    public Sprite successSprite;

    //失败完成的图
    public Sprite faileSprite;
    public void Action () {
        if (!UIGameManager.Instance.isGameStart) {
            return;
        }
        // Cleared before branching, so a second tap returns at the check above and the ending is
        // reported once.
        UIGameManager.Instance.isGameStart = false;
        // PlayerChange active is the only success condition; any other state is failure.
        if (GetObj ("PlayerChange").activeSelf) {
            OpenObj ("PlayerLeft");
            UIGameManager.Instance.ChangeIsNew ("成功之牛郎");
            UIGameManager.Instance.GameCompelete (successSprite);
        } else {
            OpenObj ("PlayerLeftTurn");
            UIGameManager.Instance.ChangeIsNew ("失败之鹊桥");
            UIGameManager.Instance.GameOver (faileSprite);
        }
    }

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
