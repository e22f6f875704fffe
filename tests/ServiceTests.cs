/*
 * These tests cover the services around the game: the tip panel, language switching and text
 * loading, the tutorial, rewarded and interstitial ads, and the dislike bridge to a Java ad
 * object. Ad outcomes are set through Advertisement.result before a call and restored to Finished
 * after it. Language tests read text through GameManager, ItemManager, LocalizationManager and
 * LocalizationText, so one switch shows up in each of them.
 */
using System;
using ByteDance.Union;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Level tips, language, tutorial and ads.</summary>
public class ServiceTests
{
    [Fact]
    public void TipButtonsHideWhereTheLevelHasNoTipAndOpenAfterAnAd()
    {
        UIGameManager ui = H.Game(("CurrentLevel", 2), ("Tutorial", 1));
        GetTipPanel panel = ui.getTipPanel.GetComponent<GetTipPanel>();
        ui.getTipPanel.SetActive(true);
        Engine.Step();
        // Level 2 has only a first tip, so only the first hide button shows.
        Assert.Equal(new[] { true, false, false }, Array.ConvertAll(panel.hideItem, b => b.activeSelf));
        // A failed ad leaves the tip closed; a finished one opens it and hides its button.
        Advertisement.result = ShowResult.Failed;
        H.Tap(panel.hideItem[0]);
        Advertisement.result = ShowResult.Finished;
        Assert.False(panel.ShowItem[0].activeSelf);
        H.Tap(panel.hideItem[0]);
        Assert.True(panel.ShowItem[0].activeSelf && !panel.hideItem[0].activeSelf);
        Assert.Equal("Don't rush to hide", panel.ShowItem[0].GetComponent<TipCOntent>().text.text);
    }

    [Fact]
    public void ChangingTheLanguageReloadsItEverywhere()
    {
        H.Game(("Tutorial", 1));
        ChangeLanguage change = new GameObject("Language").AddComponent<ChangeLanguage>();
        // Each switch reloads every source: after Korean the tip reads in Korean, and after
        // Chinese the item text changes. The following Step lands on the Init scene.
        change.ChangeKorean();
        Assert.Equal("가위로 맥주를 따세요", GameManager.Instance.GetTip(1, 0));
        change.ChangeChinese();
        Assert.Equal("坐火箭逃走", ItemManager.Instance.GetItemDescribe(3));
        Engine.Step();
        Assert.Equal("Init", SceneManager.GetActiveScene().name);
        GameObject label = Scenes.Make("Label", null, false);
        label.AddComponent<Text>();
        // The label is filled in when it becomes active, after its key has been set.
        label.AddComponent<LocalizationText>().key = "游戏介绍";
        label.SetActive(true);
        Assert.Equal("躲开老师，别被发现！", label.GetComponent<Text>().text);
        SceneManager.LoadScene("Game");
        Engine.Step();
        Assert.Equal("第1战", UIGameManager.Instance.levelText.text);

        // An unknown stored code still yields tip index 0, and tip index 3 is null.
        PlayerPrefs.SetString("Language", "XX");
        GameManager.Instance.Reset();
        Assert.Equal("用剪刀打开啤酒", GameManager.Instance.GetTip(1, 0));
        Assert.Null(GameManager.Instance.GetTip(1, 3));
    }

    [Fact]
    public void LanguageLinesWithoutEqualsAreSkipped()
    {
        H.Game(("Language", "JP"));
        // The replaced asset at index 3 is read for the stored JP setting. "no value" has no '='
        // and is dropped, and "c=d=e" keeps only "d".
        LocalizationManager.Instance.languageData.textAssets[3] = new TextAsset("a=b\nno value\nc=d=e\n");
        LocalizationManager.Instance.Init();
        Assert.Equal(new[] { "a", "c" }, LocalizationManager.Instance.dic.Keys);
        Assert.Equal("d", LocalizationManager.Instance.GetValue("c"));
    }

    [Fact]
    public void TutorialReplaysItsHintsOnEveryEnable()
    {
        UIGameManager ui = H.Game();
        TutorialPanel tutorial = ui.TutorialPanel.GetComponent<TutorialPanel>();
        // Hints change at 2 and 5 seconds. By 14 seconds the enter button and the bad beer show,
        // and the beer and the text are gone.
        Engine.Run(2);
        Assert.Equal("Hide from the teacher and don't get caught!", tutorial.text.text);
        Engine.Run(3);
        Assert.Equal("Tap the special things in the scene", tutorial.text.text);
        Engine.Run(9);
        Assert.True(tutorial.GetGameObject("EnterBtn").activeSelf && tutorial.GetGameObject("badBeer").activeSelf);
        Assert.False(tutorial.GetGameObject("beer").activeSelf || tutorial.text.gameObject.activeSelf);
        // Disabling and re-enabling the panel restarts it from its first hint.
        ui.TutorialPanel.SetActive(false);
        ui.TutorialPanel.SetActive(true);
        Assert.False(tutorial.GetGameObject("EnterBtn").activeSelf || tutorial.GetGameObject("badBeer").activeSelf);
        Assert.True(tutorial.GetGameObject("beer").activeSelf);
        Engine.Run(14);
        // Tapping enter after the replay saves "Tutorial" and closes the panel.
        H.Tap(tutorial.GetGameObject("EnterBtn"));
        Assert.True(PlayerPrefs.HasKey("Tutorial") && !ui.TutorialPanel.activeSelf);
    }

    [Theory]
    [InlineData(ShowResult.Finished, 1)]
    [InlineData(ShowResult.Skipped, 0)]
    [InlineData(ShowResult.Failed, 0)]
    public void RewardedAdCallsBackOnlyWhenWatched(ShowResult result, int calls)
    {
        H.Game();
        int played = 0, called = 0;
        Advertisement.result = result;
        // The played callback runs once for every result; the reward runs only when the ad
        // finished. The result is restored right away for later tests.
        Ads.Instance.ShowRewardedAd(() => called++, () => played++);
        Advertisement.result = ShowResult.Finished;
        Assert.Equal(1, played);
        Assert.Equal(calls, called);
        Assert.Equal("rewardedVideo", Advertisement.shown[Advertisement.shown.Count - 1]);
    }

    [Fact]
    public void InterstitialGoesThroughExample()
    {
        UIGameManager ui = H.Game();
        AdmobInterface.instance.ShowInterstitialIE();
        // ShowInterstitialIE counts one interstitial on the Example component.
        Assert.Equal(1, ui.GetComponent<Example>().interstitialsShown);
    }

    class Listener : IDislikeInteractionListener
    {
        public string heard = "";
        /// <summary>
        /// The listener appends each call's data to heard, so their order shows in the result.
        /// </summary>
        public void OnSelected(int position, string value) { heard += position + value; }
        public void OnCancel() { heard += "cancel"; }
    }

    [Fact]
    public void DislikeReachesTheJavaAdAndItsCallsReachTheListener()
    {
        AndroidJavaObject ad = new AndroidJavaObject("ad");
        AdDislike dislike = new AdDislike(ad);
        // The dialog call and the callback registration arrive at the Java object as calls 0 and
        // 1; call 1 carries the proxy.
        dislike.ShowDislikeDialog();
        Listener listener = new Listener();
        dislike.SetDislikeInteractionCallback(listener);
        Assert.Equal("showDislikeDialog", ad.calls[0].method);
        AndroidJavaProxy proxy = (AndroidJavaProxy)ad.calls[1].args[0];
        // Calls on the proxy reach the listener in order, giving "2无聊cancel".
        proxy.Invoke("onSelected", new object[] { 2, "无聊" });
        proxy.Invoke("onCancel", new object[0]);
        Assert.Equal("2无聊cancel", listener.heard);
        // Vertical maps to 1 and Horizontal to 2; any other value throws NotSupportedException.
        Assert.Equal(1, AdOrientation.Vertical.ToAndroid());
        Assert.Equal(2, AdOrientation.Horizontal.ToAndroid());
        Assert.Throws<NotSupportedException>(() => ((AdOrientation)7).ToAndroid());
    }
}
