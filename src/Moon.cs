/*
 * Steps through cloud states on each tap, hiding the current cloundState entry and showing the
 * next. Reaching the last entry completes the level: the player is hidden and replaced by
 * playerChange, teacherTurn appears at the teacher's position, and GameCompelete is called with
 * sprite.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 月亮
/// </summary>
public class Moon : MonoBehaviour {
    public GameObject[] cloundState;
    public GameObject playerChange;

    public GameObject teacher;
    public GameObject teacherTurn;

    //成功完成的图
    public Sprite sprite;
    /// <summary>
    /// Index of the cloud state treated as visible; it starts at 0. With 4 states, three taps reach
    /// index 3, and the third tap completes the level.
    /// </summary>
    private int num;
    public void Action () {
        if (!UIGameManager.Instance.isGameStart) {
            return;
        }
        // num stays below Length - 1 before num++, so a tap after the last state does nothing.
        if (num < cloundState.Length - 1) {
            cloundState[num].SetActive (false);
            num++;
            cloundState[num].SetActive (true);
            if (num == cloundState.Length - 1) {
                //游戏特效
                SoundManager.Instance.PlayEffect (SoundType.Change);
                UIGameManager.Instance.HidePlayer ();
                playerChange.SetActive (true);
                // teacherTurn is placed before it is shown, so it appears exactly where the
                // teacher stands.
                teacherTurn.transform.position = teacher.transform.position;
                teacherTurn.SetActive (true);
                UIGameManager.Instance.ChangeIsNew ("成功之狼人");
                UIGameManager.Instance.GameCompelete (sprite);
            }
        }
    }
}
