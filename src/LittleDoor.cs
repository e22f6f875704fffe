/*
 * Toggles a door between open and closed images, but any active object in gameObjects forces it
 * open, and opening switches on the first entry.
 */
using UnityEngine;

/// <summary>
/// 小门
/// </summary>
public class LittleDoor : MonoBehaviour
{
    /// <summary>
    /// 开门
    /// </summary>
    public GameObject doorOpen;
    /// <summary>
    /// 关门
    /// </summary>
    public GameObject doorClose;
    private bool state = false;
    public GameObject[] gameObjects;
    /// <summary>
    /// 改变门的状态
    /// </summary>
    public void ChangeDoor()
    {
        state = !state;
        foreach (var item in gameObjects)
        {
            if (item != null)
            {
                if (item.activeSelf)
                {
                    // While one of these is showing, a click can't close the door, because state
                    // is set true after the flip.
                    state = true;
                }
            }
        }
        doorClose.SetActive(!state);
        doorOpen.SetActive(state);
        if(gameObjects.Length != 0)
        {
            if (state)
            {
                if(gameObjects[0] != null)
                gameObjects[0].SetActive(state);
            }
        }
    }
}
