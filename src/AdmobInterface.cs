/*
 * Gives static access to interstitial ads: Awake stores this object, and each show call goes to
 * the assigned Example component.
 */
using UnityEngine;

/// <summary>
/// 插屏广告接口
/// </summary>
public class AdmobInterface : MonoBehaviour
{
    public static AdmobInterface instance;
    public Example example;

    private void Awake()
    {
        instance = this;
    }

    public void ShowInterstitialIE()
    {
        example.ShowInterstitial();
    }
}
