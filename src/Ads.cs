/*
 * Shows a rewarded video ad through Unity Ads and runs the caller's action only when the ad plays
 * to the end. ShowRewardedAd stores the callback in m_callBack and registers HandleShowResult as
 * the result handler, so the two methods share that field.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using System;


public class Ads : Singleton<Ads>
{
    /// <summary>
    /// Holds the action for the current ad. It is replaced before each show and cleared after a
    /// finished ad. A skip or a failure leaves it in place until the next show replaces it.
    /// </summary>
    private Action m_callBack;

    public void ShowRewardedAd(System.Action callBack,System .Action playAction=null)
    {
        Debug.Log(Advertisement.IsReady("rewardedVideo"));
        // If the placement is not ready, nothing runs: neither playAction nor callBack is called.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            m_callBack = null;
            m_callBack=callBack;
            var options = new ShowOptions { resultCallback = HandleShowResult };
            if (playAction!=null)
            {
                playAction();
            }
            Advertisement.Show("rewardedVideo", options);  
        }
    }

    private void HandleShowResult(ShowResult result )
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                m_callBack();
                m_callBack = null;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
