using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The achievement gallery and the achievement hint.</summary>
public class GalleryTests
{
    static Text Text(string name, Transform parent)
    {
        return Scenes.Make(name, parent).AddComponent<Text>();
    }

    /// <summary>The gallery panel: two pages of nine icons named Item1..Item9.</summary>
    static ItemPanel Gallery()
    {
        GameObject go = Scenes.Make("ItemPanel", null, false);
        ItemPanel panel = go.AddComponent<ItemPanel>();
        ItemContent Content(string name)
        {
            ItemContent content = Scenes.Make(name, go.transform).AddComponent<ItemContent>();
            content.achevementIcons = Enumerable.Range(1, 9).Select(i =>
            {
                ItemIcon icon = Scenes.Make("Item" + i, content.transform).AddComponent<ItemIcon>();
                icon.image = icon.gameObject.AddComponent<Image>();
                icon.gameObject.AddComponent<Button>();
                icon.question = Scenes.Make("Question", icon.transform);
                icon.itemPanel = panel;
                return icon;
            }).ToArray();
            return content;
        }
        panel.content1 = Content("Content1").transform;
        panel.content2 = Content("Content2").transform;
        panel.lastBtn = Scenes.Make("Last", go.transform);
        panel.nextBtn = Scenes.Make("Next", go.transform);
        panel.imgae = Scenes.Make("Big", go.transform).AddComponent<Image>();
        panel.showText = Text("Describe", go.transform);
        panel.text = Text("Page", go.transform);
        panel.ItemNum = Text("Num", go.transform);
        go.SetActive(true);
        Engine.Step();
        return panel;
    }

    static ItemIcon Icon(ItemPanel panel, int i)
    {
        return panel.content1.GetComponent<ItemContent>().achevementIcons[i - 1];
    }

    [Fact]
    public void AchievementWonInALevelShowsUnlocked()
    {
        H.Game(("Language", "EN")).GameCompelete(null, null, "成功之火箭");
        ItemPanel panel = Gallery();
        Assert.Equal("1/4", panel.text.text);
        Assert.Equal("2/27", panel.ItemNum.text);
        Assert.False(Icon(panel, 3).question.activeSelf);
        Assert.True(Icon(panel, 4).question.activeSelf);
        H.Tap(Icon(panel, 4).gameObject);
        Assert.Equal("", panel.showText.text);
        H.Tap(Icon(panel, 3).gameObject);
        Assert.Equal("Escaped by rocket", panel.showText.text);
    }

    [Fact]
    public void EveryPageShowsItsOwnAchievementsAndAReopenedGalleryIsAtPage1()
    {
        H.Game(("Language", "EN"));
        foreach (ItemData item in ItemManager.Instance._itemGrounp.itemGrounp) PlayerPrefs.SetInt(item.name, 1);
        ItemManager.Instance.UpdateDta();
        ItemPanel panel = Gallery();
        Assert.False(panel.lastBtn.activeSelf);
        List<string> shown = new List<string>();
        for (int page = 1; page <= 4; page++)
        {
            if (page > 1) panel.OnNext();
            foreach (ItemIcon icon in panel.content1.GetComponent<ItemContent>().achevementIcons.Where(i => i.gameObject.activeSelf))
            {
                H.Tap(icon.gameObject);
                shown.Add(panel.showText.text);
            }
        }
        Engine.Run(0.3f);
        Assert.Equal(ItemManager.Instance._itemGrounp.itemGrounp.Select(i => i.describe), shown);
        Assert.Equal("4/4", panel.text.text);
        Assert.True(panel.lastBtn.activeSelf && !panel.nextBtn.activeSelf);
        Assert.Equal(0f, panel.content2.localPosition.x);
        for (int i = 0; i < 3; i++) panel.OnLast();
        Assert.True(!panel.lastBtn.activeSelf && panel.nextBtn.activeSelf);

        for (int i = 0; i < 3; i++) panel.OnNext();
        panel.gameObject.SetActive(false);
        panel.gameObject.SetActive(true);
        Assert.Equal("1/4", panel.text.text);
        Assert.True(!panel.lastBtn.activeSelf && panel.nextBtn.activeSelf);
    }

    [Fact]
    public void HintShowsTheConditionAfterARewardedAd()
    {
        H.Game();
        GameObject go = Scenes.Make("Tip", null, false);
        AchievementTip tip = go.AddComponent<AchievementTip>();
        tip.getTipBtn = Scenes.Make("GetTip", go.transform);
        tip.getTipBtn.AddComponent<Button>();
        tip.text = Text("Condition", go.transform);
        go.SetActive(true);
        Engine.Step();
        tip.ChangeText(3);
        Assert.Equal("输入正确的火箭密码", tip.text.text);
        Assert.False(tip.text.gameObject.activeSelf);
        Advertisement.result = ShowResult.Skipped;
        H.Tap(tip.getTipBtn);
        Advertisement.result = ShowResult.Finished;
        Assert.False(tip.text.gameObject.activeSelf);
        H.Tap(tip.getTipBtn);
        Assert.True(tip.text.gameObject.activeSelf && !tip.getTipBtn.activeSelf);
        go.SetActive(false);
        go.SetActive(true);
        Assert.True(!tip.text.gameObject.activeSelf && tip.getTipBtn.activeSelf);
    }
}
