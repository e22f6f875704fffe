// The start's stand-in for the scene files (scenes are not written): it makes each scene's objects
// with the game's own scripts and sets their fields, as Unity does when it loads a scene.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Builds "Init" (the persistent managers, made once) and "Game" (the game screen at the saved level) when they load.</summary>
    public static void Register()
    {
        // Subscribes once; after that, every load of Init or Game rebuilds that scene through this
        // handler.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "Init") Managers();
            if (scene.name == "Game") Game();
        };
    }

    public static GameObject Make(string name, Transform parent, bool active = true, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        // Activity is set before parenting; an active child still counts as inactive in the
        // hierarchy while a parent is inactive.
        go.SetActive(active);
        go.transform.SetParent(parent);
        // The position is local to the parent; with a null parent the object is a root.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    public static Sprite Art(string name)
    {
        // A sprite here carries only a name, which the pack listing and the tip panel print.
        return new Sprite { name = name };
    }

    static Button Button(GameObject go, UnityAction onClick)
    {
        Button button = go.AddComponent<Button>();
        // Each call adds one more listener, so a second call on the same object would run both.
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>The first scene: the managers on one object that GameManager keeps across scenes.</summary>
    public static GameObject Managers()
    {
        // A later Init load finds the kept GameManager and returns it, so the managers are not
        // built twice.
        if (GameManager.Instance != null) return GameManager.Instance.gameObject;
        // Built inactive because in Unity the components added to an inactive object wake only
        // when it is activated, so every field below is set before any Awake runs.
        GameObject go = Make("GameManager", null, false);
        go.AddComponent<GameManager>();
        SoundManager sound = go.AddComponent<SoundManager>();
        sound.bgmSource = go.AddComponent<AudioSource>();
        sound.effectSource = go.AddComponent<AudioSource>();
        // One clip per SoundType name, in enum order, so clips[(int)type] finds its own clip:
        // clips[0] is bgm and clips[20] is LastBgm.
        sound.clips = Enum.GetNames(typeof(SoundType)).Select(n => new AudioClip { name = n }).ToArray();
        LanguageData languageData = ScriptableObject.CreateInstance<LanguageData>();
        // Language files are loaded from Resources under Language/, in the order CN, CT, EN, JP,
        // KR.
        languageData.textAssets = new[] { "CN", "CT", "EN", "JP", "KR" }.Select(l => Resources.Load<TextAsset>("Language/" + l)).ToArray();
        go.AddComponent<LocalizationManager>().languageData = languageData;
        // The item and achievement tables are ScriptableObject assets loaded from the root of
        // Resources.
        go.AddComponent<ItemManager>().itemDataAll = Resources.Load<ItemDataAll>("ItemDataAll");
        go.AddComponent<AchievementManager>()._AchievementGrounp = Resources.Load<AchievementGrounp>("AchievementGrounp");
        go.AddComponent<Ads>();
        go.AddComponent<AdmobInterface>();
        // Activation wakes all the managers together; GameManager's Awake then keeps this object
        // through scene loads.
        go.SetActive(true);
        return go;
    }

    /// <summary>The game screen: UIGameManager, its panels and the 24 level panels, then LoadLevel as the load panel does.</summary>
    public static UIGameManager Game()
    {
        // The canvas is also built inactive and activated only at the end, after every
        // UIGameManager field is in place.
        GameObject root = Make("Canvas", null, false);
        Transform t = root.transform;
        UIGameManager ui = root.AddComponent<UIGameManager>();
        root.AddComponent<Example>();
        ui.text = Make("ItemText", t).AddComponent<Text>();
        ui.levelText = Make("LevelText", t).AddComponent<Text>();
        ui.imagePosition = new[] { new Vector3(540, 0, 0), new Vector3(-540, 0, 0) };
        ui.gamePanelArray = new GameObject[24];
        // Builds 24 hidden level panels, S1 to S24. Indices 20 to 23 pass i >= 20, so S21 to S24
        // are Wheel levels and the first 20 are Cut.
        for (int i = 0; i < 24; i++)
        {
            GameObject panel = Make("S" + (i + 1), t, false);
            Scene scene = panel.AddComponent<Scene>();
            scene.levelType = i >= 20 ? LevelType.Wheel : LevelType.Cut;
            // Every panel gets a background object, empty object lists and five empty sprite
            // slots, so code that walks them finds empty arrays rather than null.
            scene.bg = Make("bg", panel.transform);
            scene.gameObjects = new GameObject[0];
            scene.sprites = new Sprite[5];
            // Engine.Set assigns the Scene field with the given name.
            Engine.Set(scene, "playerArray", new GameObject[0]);
            Engine.Set(scene, "showGameObject", new GameObject[0]);
            Engine.Set(scene, "hideGameObject", new GameObject[0]);
            ui.gamePanelArray[i] = panel;
        }
        // Only S1 gets playable content; the other panels stay empty.
        Level1(ui.gamePanelArray[0]);

        GameObject tip = Make("TipPanel", t, false);
        tip.AddComponent<TipPanel>().itemImage = Make("ItemImage", tip.transform).AddComponent<Image>();
        ui.tipPanel = tip;
        // The pack is built hidden, at local y -800.
        ui.ItemPack = Make("ItemPack", t, false, 0, -800);
        ItemPack pack = ui.ItemPack.AddComponent<ItemPack>();
        pack.itemGrids = new ItemGrid[5];
        // Five slots 150 apart starting at x -300: -300, -150, 0, 150, 300. Each icon starts
        // inactive, which ItemGrid reads as an empty slot.
        for (int i = 0; i < 5; i++)
        {
            GameObject grid = Make("Grid" + i, ui.ItemPack.transform, true, i * 150 - 300);
            pack.itemGrids[i] = grid.AddComponent<ItemGrid>();
            pack.itemGrids[i].icon = Make("Icon", grid.transform, false).AddComponent<Image>();
        }
        ui.leftBtn = Make("Left", t, false);
        // The left and right arrows start hidden and call OnLeft and OnRight when clicked.
        Button(ui.leftBtn, ui.OnLeft);
        ui.rightBtn = Make("Right", t, false);
        Button(ui.rightBtn, ui.OnRight);

        (ui.SuccessPanel, ui.successIsNew, ui.successLittleAchievementImage, ui.gameCompleteImage) = ResultPanel("Success", t, ui, "Next", ui.Next);
        // The little-achievement object is the image's own GameObject. The Success panel's extra
        // button calls Next; the Failed panel's, built next, calls Reset.
        ui.successLittleAchievement = ui.successLittleAchievementImage.gameObject;
        (ui.FailedPanel, ui.failedIsNew, ui.failLittleAchievementImage, ui.gameOverImage) = ResultPanel("Failed", t, ui, "Reset", ui.Reset);
        ui.failLittleAchievement = ui.failLittleAchievementImage.gameObject;

        ui.loadPanel = Make("LoadPanel", t, false);
        ui.notComplete = Make("NotComplete", t, false);
        // The tips panel and the tutorial both start hidden.
        ui.getTipPanel = TipsPanel(t);
        ui.TutorialPanel = Tutorial(t);

        // Activating the root wakes UIGameManager and every panel component under it at once, now
        // that all fields are set.
        root.SetActive(true);
        // The load panel's own event starts the level once the screen is up.
        ui.LoadLevel();
        // The load panel is hidden only after LoadLevel has shown the saved level.
        ui.loadPanel.SetActive(false);
        return ui;
    }

    /// <summary>A result panel: its "new" badge, little achievement, ending picture, its own button and Back.</summary>
    static (GameObject, GameObject, Image, Image) ResultPanel(string name, Transform parent, UIGameManager ui, string button, UnityAction onClick)
    {
        // The panel starts hidden; within it, the badge and the little achievement also start
        // hidden, while the ending picture and both buttons start active.
        GameObject panel = Make(name, parent, false);
        panel.AddComponent<Image>();
        GameObject isNew = Make("IsNew", panel.transform, false);
        Image little = Make("LittleAchievement", panel.transform, false).AddComponent<Image>();
        Image ending = Make("Image", panel.transform).AddComponent<Image>();
        Button(Make(button, panel.transform), onClick);
        // Both result panels get a Back button wired to the same OnBackBtn.
        Button(Make("Back", panel.transform), ui.OnBackBtn);
        return (panel, isNew, little, ending);
    }

    static GameObject TipsPanel(Transform parent)
    {
        GameObject go = Make("GetTipPanel", parent, false);
        GetTipPanel panel = go.AddComponent<GetTipPanel>();
        // Each of the three tips has a hidden text and a visible button; pressing button i calls
        // OpenTip(i).
        panel.ShowItem = new GameObject[3];
        panel.hideItem = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Without this copy all three lambdas would share the loop variable and call
            // OpenTip(3) after the loop.
            int num = i;
            panel.ShowItem[i] = Make("Tip" + i, go.transform, false);
            // The same Text component is both on the object and referenced as the tip's text.
            panel.ShowItem[i].AddComponent<TipCOntent>().text = panel.ShowItem[i].AddComponent<Text>();
            panel.hideItem[i] = Make("TipBtn" + i, go.transform);
            Button(panel.hideItem[i], () => panel.OpenTip(num));
        }
        return go;
    }

    static GameObject Tutorial(Transform parent)
    {
        GameObject go = Make("Tutorial", parent, false);
        TutorialPanel tutorial = go.AddComponent<TutorialPanel>();
        tutorial.text = Make("Text", go.transform, false).AddComponent<Text>();
        // Child names that TutorialPanel finds with GetGameObject, such as EnterBtn below.
        string[] names = { "bg", "Quan", "Hand", "position1", "position2", "JianDao", "Item", "HandItem", "beer", "badBeer", "EnterBtn", "itemPack" };
        // Child i is placed at (i*40-200, i*60-300); JianDao, index 5, lands at (0, 0).
        tutorial.gameObjects = names.Select((n, i) => Make(n, go.transform, false, i * 40 - 200, i * 60 - 300)).ToArray();
        Button(tutorial.GetGameObject("EnterBtn"), tutorial.OnEnterBtn);
        return go;
    }

    /// <summary>Level 1: the beer and razor puzzle (scissors, broom, the razor, the beer to give) and the door.</summary>
    static void Level1(GameObject panel)
    {
        Transform t = panel.transform;
        Scene scene = panel.GetComponent<Scene>();
        // The player stands at (0, -100); the beer prop, the door and the scene's player array all
        // share it.
        GameObject player = Make("Player", t, true, 0, -100);
        GameObject sceneImage = Make("SceneImage", t);
        GameObject beer = Make("Beer", t, true, 100, 0);
        BeerProp beerProp = beer.AddComponent<BeerProp>();
        beer.AddComponent<Image>();
        beerProp.player = player.transform;
        // The CanvasGroup for BeerProp sits on the separate SceneImage object.
        beerProp.canvasGroup = sceneImage.AddComponent<CanvasGroup>();
        beerProp.poolBeer = Make("PoolBeer", t, false, 100, 0);
        // PoolBeer starts hidden; once it is shown, tapping it runs OnPoorBeer.
        Button(beerProp.poolBeer, beerProp.OnPoorBeer);
        beerProp.beer = beer;
        beerProp.playerBeer = Make("PlayerBeer", t, false);
        // The razor, Rubsh, starts hidden with a rubshProp; the broom is dragged onto it later.
        beerProp.rubsh = Make("Rubsh", t, false, 200, 0);
        beerProp.rubsh.AddComponent<rubshProp>();
        // The three teacher objects start hidden at x -400, 0 and 400, and TeacherEnd's transform
        // is the end position.
        beerProp.teacher = Make("Teacher", t, false, -400, 0);
        beerProp.teacherTurn = Make("TeacherTurn", t, false, 0, 0);
        beerProp.teacherEnd = Make("TeacherEnd", t, false, 400, 0);
        beerProp.endPosition = beerProp.teacherEnd.transform;
        // The scissors and broom keep the default PropType, its first value 道具, so a click puts
        // them in the pack.
        Prop scissors = Make("JianDao", t, true, -200, 100).AddComponent<Prop>();
        scissors.itemSprite = Art("剪刀");
        Prop broom = Make("SaoZhou", t, true, 300, -200).AddComponent<Prop>();
        broom.itemSprite = Art("扫帚");

        EDoor door = Make("Door", t, true, -450, 0).AddComponent<EDoor>();
        door.doorClose = Make("DoorClose", door.transform);
        door.doorOpen = Make("DoorOpen", door.transform, false);
        door.teacherOpen = Make("TeacherOpen", door.transform, false);
        door.teacher = beerProp.teacher;
        door.player = player;
        door.playerDiscovery = Make("PlayerDiscovery", t, false);
        // A click on the door runs its Action.
        Button(door.gameObject, door.Action);

        // S1's player array holds the player made above.
        Engine.Set(scene, "playerArray", new[] { player });
        // Built last, so every direct child above, including bg, is listed as the scene's objects.
        scene.gameObjects = Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject).ToArray();
    }
}
