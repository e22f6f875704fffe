/*
 * Persistent singleton that groups services used across scenes: rewarded video through Ads,
 * localized level tips, an Android share intent, reloading localization and item data, and the
 * saved level in PlayerPrefs under CurrentLevel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏管理器（常驻，切换场景不销毁）
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public Transform canvas;            //当前关卡画布
    public Text text;                   //道具文本

    protected override void Awake()
    {
        base.Awake();
        // Keeps the whole GameObject, with every other component on it, through scene loads.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// 播放激励视频，看完后执行action
    /// </summary>
    public void ShowAdsVedio(Action action)
    {
        Ads.Instance.ShowRewardedAd(action);
    }

    /// <summary>
    /// 获取关卡提示（当前语言），关卡没有该提示时为空
    /// </summary>
    /// <param name="level">关卡</param>
    /// <param name="num">提示序号 0..2</param>
    public string GetTip(int level, int num)
    {
        // The key is built from both numbers: level 3 and tip 1 give S3Tip1.
        return LocalizationManager.Instance.GetValue("S" + level + "Tip" + num);
    }

    /// <summary>
    /// 分享：交给Android系统的分享
    /// </summary>
    public void OnShare()
    {
        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", "android.intent.action.SEND");
        intent.Call("setType", "text/plain");
        new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity").Call("startActivity", intent);
    }

    /// <summary>
    /// 切换语言后重新加载语言包和成就表
    /// </summary>
    public void Reset()
    {
        LocalizationManager.Instance.Init();
        ItemManager.Instance.Init();
    }

    /// <summary>
    /// 通关：进度存到下一关（第24关是最后一关）
    /// </summary>
    public void Next()
    {
        // A missing or non-positive saved value counts as level 1, so on a fresh save the first
        // win stores 2.
        int level = PlayerPrefs.GetInt("CurrentLevel") <= 0 ? 1 : PlayerPrefs.GetInt("CurrentLevel");
        // From level 24 nothing is written, so the saved level never goes past 24.
        if (level < 24)
        {
            PlayerPrefs.SetInt("CurrentLevel", level + 1);
        }
    }
}
