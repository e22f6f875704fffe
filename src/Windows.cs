/*
 * Opens a window on tap and runs a two-leg teacher tween. First teacherTurn moves to endPosition's
 * y over 3 s. Then the window closes, the teacher takes teacherTurn's place and moves back to
 * startPosition's y over 3 s. isPlay blocks new taps until the second leg finishes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 窗户
/// </summary>
public class Windows : MonoBehaviour {
    public GameObject windowsClose;
    public GameObject windowsOpen;

    public GameObject teacher;
    public GameObject teacherTurn;
    public Transform startPosition;
    public Transform endPosition;

    /// <summary>
    /// True from the tap until the return tween completes, about 6 s later.
    /// </summary>
    private bool isPlay;
    public void Action () {
        if (!UIGameManager.Instance.isGameStart) {

            return;
        }
        // Taps while the window is open or a tween is running are ignored.
        if (windowsOpen.activeSelf == false && isPlay == false) {
            isPlay = true;
            windowsOpen.SetActive (true);
            teacher.SetActive (false);
            teacherTurn.SetActive (true);
            teacherTurn.transform.DOMoveY (endPosition.position.y, 3).OnComplete (() => {  
                windowsOpen.SetActive (false);
                teacher.transform.position = teacherTurn.transform.position;
                teacherTurn.SetActive (false);
                // teacherTurn is reset to startPosition while hidden, ready for the next tap.
                teacherTurn.transform.position = startPosition.position;
                teacher.SetActive (true);
                teacher.transform.DOMoveY (startPosition.position.y, 3).OnComplete (() => { 
                    isPlay = false;});
                
            
            });
        }
    }
}
