/*
 * Close only deactivates this panel's own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 游戏方式交互界面
/// </summary>
public class PlayWayPanel : MonoBehaviour
{
    public void Close()
    {
        gameObject.SetActive(false);
    }
}
