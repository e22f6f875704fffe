/*
 * These tests drive UIGameManager's screen flow: opening a saved level, panning the background,
 * the win and loss panels, next, retry and back, and sharing. Each test opens a game from stored
 * preference values and calls the manager's public methods. It then reads PlayerPrefs, panel
 * visibility and tween results after simulated time. Win and loss both write preference keys at
 * once and show their panel only after about one second.
 */
using System.Globalization;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Opening the game screen, panning, win, loss, next/retry/back and share.</summary>
public class ScreenTests
{
    [Fact]
    public void OpensAtTheSavedLevelInTheStoredLanguage()
    {
        // Level 22 in Chinese gives the text "第22战", shows only the right arrow and the S22 panel,
        // and sets bg to its +700 stop. The tutorial opens because no "Tutorial" key is set.
        UIGameManager ui = H.Game(("CurrentLevel", 22), ("Language", "CN"));
        Assert.Equal("第22战", ui.levelText.text);
        Assert.True(ui.rightBtn.activeSelf);
        Assert.False(ui.leftBtn.activeSelf);
        Assert.Equal(new[] { "S22" }, System.Array.FindAll(ui.gamePanelArray, p => p.activeSelf).Select(p => p.name));
        Assert.Equal(new Vector3(700, 0, 0), ui.scene.bg.transform.localPosition);
        Assert.True(ui.TutorialPanel.activeSelf);
        Assert.Equal("bgm", SoundManager.Instance.bgmSource.clip.name);
        // Pressing D leaves the saved level at 22.
        Input.PressKey(KeyCode.D);
        Engine.Step();
        Assert.Equal(22, PlayerPrefs.GetInt("CurrentLevel"));
    }

    [Theory]
    [InlineData("zh-CN", null, "第1战")]
    [InlineData("zh-CN", "EN", "Level1")]
    [InlineData("ja-JP", null, "Level1")]
    [InlineData("en-US", "CN", "第1战")]
    public void StoredLanguageWinsOverTheSystemOne(string culture, string stored, string expected)
    {
        // The culture is set only for the game's start and reset right after, so later tests see
        // the invariant culture.
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        // A stored code beats the system culture. Without one, zh-CN gives Chinese and ja-JP gives
        // English. A stored level of 0 still reads as level 1.
        UIGameManager ui = stored == null ? H.Game(("Tutorial", 1), ("CurrentLevel", 0)) : H.Game(("Tutorial", 1), ("Language", stored));
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        Assert.Equal(expected, ui.levelText.text);
        Assert.False(ui.TutorialPanel.activeSelf);
        Assert.False(ui.rightBtn.activeSelf || ui.leftBtn.activeSelf);
    }

    [Fact]
    public void PansBetweenTheTwoStops()
    {
        UIGameManager ui = H.Game(("CurrentLevel", 21));
        // While the pan runs, both arrows are hidden. After 0.2 seconds bg reaches -700 and only
        // the left arrow shows.
        ui.OnRight();
        Assert.False(ui.rightBtn.activeSelf || ui.leftBtn.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(-700, 0, 0), ui.scene.bg.transform.localPosition);
        Assert.True(ui.leftBtn.activeSelf && !ui.rightBtn.activeSelf);
        // The steps +1 then -3 end at the +700 stop, the same as one move left.
        ui.ChangeBgPosition(1);
        ui.ChangeBgPosition(-3);
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(700, 0, 0), ui.scene.bg.transform.localPosition);
        Assert.True(ui.rightBtn.activeSelf && !ui.leftBtn.activeSelf);
        // With isGameStart false, OnRight does nothing and the right arrow stays.
        ui.isGameStart = false;
        ui.OnRight();
        Assert.True(ui.rightBtn.activeSelf);
    }

    [Fact]
    public void WinShowsTheSuccessPanelAfterOneSecond()
    {
        UIGameManager ui = H.Game();
        // One win writes the level's completion key, the general success key and the named ending
        // key, and moves CurrentLevel from 1 to 2.
        ui.GameCompelete(null, Scenes.Art("火箭"), "成功之火箭");
        Assert.True(PlayerPrefs.HasKey("S1Complete") && PlayerPrefs.HasKey("成功统一") && PlayerPrefs.HasKey("成功之火箭"));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.True(ui.successIsNew.activeSelf && ui.successLittleAchievement.activeSelf);
        // The panel is still hidden at 0.9 seconds and shown by 1.6, at full scale with a
        // background alpha of 0.5.
        Engine.Run(0.9f);
        Assert.False(ui.SuccessPanel.activeSelf);
        Engine.Run(0.7f);
        Assert.True(ui.SuccessPanel.activeSelf);
        Assert.Equal(1f, ui.SuccessPanel.transform.localScale.x);
        Assert.Equal(0.5f, ui.SuccessPanel.GetComponent<Image>().color.a);
        Assert.Equal("GameCompelter", SoundManager.Instance.bgmSource.clip.name);
    }

    [Fact]
    public void WinWithoutLittleAchievementRecordsNoName()
    {
        // With the success key already set, the "new" marker stays hidden. Without a name, no
        // small achievement is shown.
        UIGameManager ui = H.Game(("成功统一", 1));
        ui.GameCompelete(Scenes.Art("结局"));
        Assert.False(ui.successIsNew.activeSelf || ui.successLittleAchievement.activeSelf);
        Assert.Equal("结局", ui.gameCompleteImage.sprite.name);
        ui.GameCompelete1();
        Engine.Run(1.1f);
        Assert.True(ui.SuccessPanel.activeSelf);
    }

    [Theory]
    [InlineData(true, 7)]
    [InlineData(false, 4)]
    public void InterstitialIsDrawnOneTimeInSixOnWinsAndThreeOnLosses(bool win, int range)
    {
        for (int seed = 0; seed < 6; seed++)
        {
            UIGameManager ui = H.Game();
            Random.InitState(seed);
            // Reseeding replays the manager's draw. Range(1, 7) gives 1 to 6 and shows an ad only
            // on 6 (one in six). Range(1, 4) gives 1 to 3 and shows one only on 3 (one in three).
            bool expected = Random.Range(1, range) >= range - 1;
            Random.InitState(seed);
            if (win) ui.GameCompelete(); else ui.GameOver();
            Engine.Run(1.1f);
            Assert.Equal(expected ? 1 : 0, ui.GetComponent<Example>().interstitialsShown);
        }
    }

    [Fact]
    public void LossShowsTheEndingAndTheFailedPanel()
    {
        UIGameManager ui = H.Game();
        ui.GameOver();
        // The first loss sets the general failure key and shows "new"; the panel opens after 1.1
        // seconds.
        Assert.True(ui.failedIsNew.activeSelf && PlayerPrefs.HasKey("失败统一"));
        Engine.Run(1.1f);
        Assert.True(ui.FailedPanel.activeSelf && !ui.SuccessPanel.activeSelf);

        ui = H.Game(("失败统一", 1));
        // The second sprite turns on the small failure achievement, and the first becomes the loss
        // image.
        ui.GameOver(Scenes.Art("墓地"), Scenes.Art("小"));
        Assert.False(ui.failedIsNew.activeSelf);
        Assert.True(ui.failLittleAchievement.activeSelf);
        Assert.Equal("墓地", ui.gameOverImage.sprite.name);
    }

    [Fact]
    public void NextRetryAndBack()
    {
        UIGameManager ui = H.Game();
        // Next from level 1 saves level 2 and builds a new manager instance with panel 1 open.
        // Reset keeps that panel.
        ui.Next();
        Engine.Step();
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.NotSame(ui, UIGameManager.Instance);
        Assert.True(UIGameManager.Instance.gamePanelArray[1].activeSelf);
        UIGameManager.Instance.Reset();
        Engine.Step();
        Assert.True(UIGameManager.Instance.gamePanelArray[1].activeSelf);

        ui = H.Game(("CurrentLevel", 24));
        ui.scene.enabled = false;
        ui.SuccessPanel.SetActive(true);
        // Next on level 24 keeps the saved level at 24. After 2.1 seconds it loads StartGame with
        // ChoicePanel queued.
        ui.Next();
        Engine.Run(2.1f);
        Assert.Equal("StartGame", SceneManager.GetActiveScene().name);
        Assert.Equal("ChoicePanel", PlayerPrefs.GetString("OpenPanel"));
        Assert.Equal(24, PlayerPrefs.GetInt("CurrentLevel"));
    }

    [Fact]
    public void PanelsAndImagesOpenAndClose()
    {
        UIGameManager ui = H.Game();
        CanvasGroup image = ui.GetObj("SceneImage").GetComponent<CanvasGroup>();
        // CloseImage sets alpha to 0 and turns off raycasts and interaction; OpenImage turns all
        // three back on.
        ui.CloseImage(image);
        Assert.True(image.alpha == 0 && !image.blocksRaycasts && !image.interactable);
        ui.OpenImage(image);
        Assert.True(image.alpha == 1 && image.blocksRaycasts && image.interactable);
        // OpenPanel fades the panel's Image to alpha 0.5 in 0.5 seconds; ClosePanel deactivates
        // it.
        ui.OpenPanel(ui.notComplete.AddComponent<Image>().gameObject);
        Engine.Run(0.5f);
        Assert.Equal(0.5f, ui.notComplete.GetComponent<Image>().color.a);
        ui.ClosePanel(ui.notComplete);
        Assert.False(ui.notComplete.activeSelf);
    }

    [Fact]
    public void ShareHandsASendIntentToTheDevice()
    {
        UIGameManager ui = H.Game();
        // The created list is cleared so that index 1 is the activity object made by OnShare. Its
        // first call, startActivity, receives an intent built with the SEND action.
        AndroidJavaObject.created.Clear();
        ui.OnShare();
        AndroidJavaObject activity = AndroidJavaObject.created[1];
        Assert.Equal("startActivity", activity.calls[0].method);
        Assert.Equal("android.intent.action.SEND", ((AndroidJavaObject)activity.calls[0].args[0]).args[0]);
    }
}
