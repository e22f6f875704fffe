using UnityEngine;

/// <summary>
/// 火箭 使用物体：无
/// </summary>
public class Rocket : MonoBehaviour
{
    public GameObject PasswordFram;
    /// <summary>
    /// 打开界面
    /// </summary>
    public void Action()
    {
        // Opening and closing are ignored once the game has ended.
        if (!UIGameManager.Instance.isGameStart)
            return;
        PasswordFram.SetActive(true);
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Action2()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;
        PasswordFram.SetActive(false);
    }
}
