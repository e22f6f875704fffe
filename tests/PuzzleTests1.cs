/*
 * Plays the level puzzles through their public actions, taps and drops, advancing the engine clock
 * with Engine.Run and then checking which named objects are shown. Lost and Won wait just over a
 * second for the end panel and, when given a name, check that a PlayerPrefs key of that name
 * exists; the other puzzle test classes reuse them. Most tests build a blank level with H.Level
 * and place each puzzle's script with H.Put, naming the fields that must start hidden. The beer
 * tests play on the scene loaded by H.Game instead.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Hiding spots, doors and windows, the beer and the rocket, played from taps and drops.</summary>
public class PuzzleTests1
{
    /// <summary>
    /// Expects the failure panel and not the success panel 1.1 seconds on. The achievement key only
    /// has to exist, whatever its value.
    /// </summary>
    public static void Lost(UIGameManager ui, string achievement = null)
    {
        Engine.Run(1.1f);
        Assert.True(ui.FailedPanel.activeSelf && !ui.SuccessPanel.activeSelf);
        if (achievement != null) Assert.True(PlayerPrefs.HasKey(achievement));
    }

    /// <summary>
    /// Same check as Lost, for the success panel.
    /// </summary>
    public static void Won(UIGameManager ui, string achievement = null)
    {
        Engine.Run(1.1f);
        Assert.True(ui.SuccessPanel.activeSelf && !ui.FailedPanel.activeSelf);
        if (achievement != null) Assert.True(PlayerPrefs.HasKey(achievement));
    }

    [Fact]
    public void EveryHidingSpotGetsCaught()
    {
        // Each entry builds a new hiding spot and returns the action that uses it. The builders
        // run inside the loop, after H.Level, so every spot lives in its own fresh level.
        var spots = new Func<Action>[]
        {
            () => H.Put<Bed>("Bed", "teacherTurn").Action,
            () => H.Put<BedUp>("BedUp").Action,
            () => H.Put<BedDown>("BedDown").Action,
            () => H.Put<Desk>("Desk").Action,
            () => H.Put<Desk>("Desk").Action2,
            () => H.Put<TingZi>("TingZi").Action,
            () => H.Put<Fence>("Fence").ActionS8,
            () => H.Put<EDoor>("Door").Action,
            () => H.Put<EDoor>("Door").ActionS8,
            () => { EDoor door = H.Put<EDoor>("Door"); return () => door.Action(door.doorOpen); },
            () => { DeskDown desk = H.Put<DeskDown>("DeskDown"); return () => H.Use("脸盆", desk); },
        };
        foreach (var spot in spots)
        {
            UIGameManager ui = H.Level();
            Action hide = spot();
            hide();
            // Every spot must have led to a loss within these 4.5 seconds plus the 1.1 that Lost
            // waits.
            Engine.Run(4.5f);
            Lost(ui);
        }
    }

    [Fact]
    public void HidingIsIgnoredOnceTheGameStopped()
    {
        UIGameManager ui = H.Level();
        Bed bed = H.Put<Bed>("Bed", "hideBedPlayer");
        Fence fence = H.Put<Fence>("Fence", "fencePlayer");
        // With isGameStart false both actions must do nothing: no player is shown and no failure
        // comes, even after four seconds.
        ui.isGameStart = false;
        bed.Action();
        fence.ActionS8();
        Engine.Run(4);
        Assert.False(bed.hideBedPlayer.activeSelf || fence.fencePlayer.activeSelf || ui.FailedPanel.activeSelf);
    }

    [Fact]
    public void DoorsWindowsAndSmallSceneParts()
    {
        UIGameManager ui = H.Level();
        // doorOpen, teacher and playerDiscovery start hidden. player is not named, so it starts
        // shown.
        EDoor door = H.Put<EDoor>("Door", "doorOpen", "teacher", "playerDiscovery");
        // The first ActionS9 opens the door with the player seen, and after 2.1 seconds the
        // teacher has replaced the player. A second call hides all three within three seconds.
        door.ActionS9();
        Assert.True(door.doorOpen.activeSelf && door.player.activeSelf && door.playerDiscovery.activeSelf);
        Engine.Run(2.1f);
        Assert.True(door.teacher.activeSelf && !door.player.activeSelf);
        door.ActionS9();
        Engine.Run(3);
        Assert.False(door.doorOpen.activeSelf || door.teacher.activeSelf || door.player.activeSelf);

        LittleDoor little = H.Put<LittleDoor>("LittleDoor", "doorOpen");
        little.gameObjects = H.Objs("-Inside");
        // After two ChangeDoor calls the door must be open and Inside, which started hidden, must
        // be shown.
        little.ChangeDoor();
        little.ChangeDoor();
        Assert.True(little.doorOpen.activeSelf && H.O("Inside").activeSelf);

        Windows window = H.Put<Windows>("Windows", "windowsOpen", "teacherTurn");
        // The teacher is expected to end at endPosition's y of 300.
        window.endPosition.position = new Vector3(0, 300, 0);
        window.Action();
        Engine.Run(3);
        Assert.True(window.teacher.activeSelf && !window.windowsOpen.activeSelf);
        Assert.Equal(300f, window.teacher.transform.position.y);
        // Action while the teacher is out leaves the window shut; after a further 3.1 seconds
        // Action opens it again.
        window.Action();
        Assert.False(window.windowsOpen.activeSelf);
        Engine.Run(3.1f);
        window.Action();
        Assert.True(window.windowsOpen.activeSelf);

        Rocket rocket = H.Put<Rocket>("Rocket", "PasswordFram");
        rocket.Action();
        Assert.True(rocket.PasswordFram.activeSelf);
        rocket.Action2();
        Assert.False(rocket.PasswordFram.activeSelf);

        // SchoolBag.Action must disable the bag's own Image, and PlayWayPanel.Close must
        // deactivate its object.
        H.Put<SchoolBag>("SchoolBag").Action();
        Assert.False(H.O("SchoolBag").GetComponent<Image>().enabled);
        H.Put<PlayWayPanel>("PlayWay").Close();
        Assert.False(H.O("PlayWay").activeSelf);

        Cowboy cowboy = H.Put<Cowboy>("Cowboy");
        // The Image is added after the object goes into gameObjects. Its alpha is expected at 1
        // one second after Action and at 0 two seconds later.
        cowboy.gameObjects = new[] { H.Obj("Image") };
        H.O("Image").AddComponent<Image>();
        cowboy.Action();
        Engine.Run(1);
        Assert.Equal(1f, H.O("Image").GetComponent<Image>().color.a);
        Engine.Run(2);
        Assert.Equal(0f, H.O("Image").GetComponent<Image>().color.a);

        // NPCTurn runs on its own timer: by 3.1 seconds turn is shown and the NPC's image is off,
        // and three seconds later it is the other way round.
        NPCTurn npc = H.Put<NPCTurn>("NPC", "turn");
        Engine.Run(3.1f);
        Assert.True(npc.turn.activeSelf && !npc.GetComponent<Image>().enabled);
        Engine.Run(3);
        Assert.True(!npc.turn.activeSelf && npc.GetComponent<Image>().enabled);

        // The ClickQuan must compare equal to null 0.4 seconds after a HuoJia is placed.
        ClickQuan quan = H.Put<ClickQuan>("Quan");
        H.Put<HuoJia>("HuoJia");
        Engine.Run(0.4f);
        Assert.True(quan == null);
    }

    [Fact]
    public void BeerWithTheRazorStillThereGetsCaught()
    {
        // Setting only Tutorial plays the level loaded by H.Game, whose Beer, PoolBeer and Rubsh
        // objects come from the scene and not from H.Put.
        UIGameManager ui = H.Game(("Tutorial", 1));
        H.Use("剪刀", H.O("Beer").transform);
        // PoolBeer is tapped while Rubsh is still there, so after 3.1 seconds the teacher turns
        // and the player is shown at the beer, a loss recorded under 失败统一.
        H.Tap(H.O("PoolBeer"));
        Engine.Run(3.1f);
        Assert.True(H.O("TeacherTurn").activeSelf && H.O("PlayerBeer").activeSelf);
        Lost(ui, "失败统一");
    }

    [Fact]
    public void BeerWithTheRazorSweptAwayWins()
    {
        UIGameManager ui = H.Game(("Tutorial", 1));
        H.Use("剪刀", H.O("Beer").transform);
        // Sweeping Rubsh with 扫帚 before the tap lets the teacher reach TeacherEnd within 5.1
        // seconds, and the level is won.
        H.Use("扫帚", H.O("Rubsh").transform);
        H.Tap(H.O("PoolBeer"));
        Engine.Run(5.1f);
        Assert.True(H.O("Teacher").transform.position == H.O("TeacherEnd").transform.position);
        Won(ui, "成功统一");
    }

    /// <summary>
    /// Builds three RocketPassword slots that share one set of digit, mark and panel objects. Left
    /// gets them from H.Put, and Mid and Right copy every field that is not bool or int, so each
    /// slot keeps its own num and isHave.
    /// </summary>
    static RocketPassword[] Password()
    {
        RocketPassword left = H.Put<RocketPassword>("Left", "one", "seven", "eight", "littleOne", "littleSeven", "littleEight", "gress", "littleGress", "red", "littleRed", "rocketUp");
        RocketPassword[] slots = { left, H.Obj("Mid", false).AddComponent<RocketPassword>(), H.Obj("Right", false).AddComponent<RocketPassword>() };
        foreach (var field in typeof(RocketPassword).GetFields().Where(f => f.FieldType != typeof(bool) && f.FieldType != typeof(int)))
        {
            slots[1..].ToList().ForEach(s => field.SetValue(s, field.GetValue(left)));
        }
        // Mid and Right are activated only after their fields are copied.
        slots[1].gameObject.SetActive(true);
        slots[2].gameObject.SetActive(true);
        // Each digit object is renamed to its digit and given a Number whose itemSprite is 数字 plus
        // the digit and which knows all three slots. That is how tapping a placed digit later
        // gives it back.
        foreach (var digit in new[] { (left.one, "1"), (left.seven, "7"), (left.eight, "8") })
        {
            digit.Item1.name = digit.Item2;
            Number number = digit.Item1.AddComponent<Number>();
            number.itemSprite = Scenes.Art("数字" + digit.Item2);
            number.rocketPassword = slots;
        }
        // panel is a GameObject that Put left bare, so a CanvasGroup is added to it here.
        left.panel.AddComponent<CanvasGroup>();
        return slots;
    }

    [Fact]
    public void RocketPassword718Launches()
    {
        UIGameManager ui = H.Level();
        RocketPassword[] slots = Password();
        // The code 7, 1, 8 across the slots is accepted: gress and littleSeven show and play
        // stops. 2.6 seconds later the rocket has launched and the level is won.
        H.Use("数字7", slots[0]);
        H.Use("数字1", slots[1]);
        H.Use("数字8", slots[2]);
        Assert.True(slots[0].gress.activeSelf && slots[0].littleSeven.activeSelf && !ui.isGameStart);
        Engine.Run(2.6f);
        Assert.True(slots[0].rocketUp.activeSelf && !slots[0].rocket.activeSelf);
        Won(ui, "成功之火箭");
    }

    [Fact]
    public void WrongCodeShowsRedAndATappedDigitFreesItsSlot()
    {
        UIGameManager ui = H.Level();
        RocketPassword[] slots = Password();
        // Slot 1 already holds 8, so it refuses the second 1; that item stays in the pack and num
        // remains 8.
        H.Use("数字1", slots[0]);
        H.Use("数字8", slots[1]);
        H.Use("数字1", slots[1]);
        Assert.Equal(8, slots[1].num);
        // The full wrong code 1, 8, 7 shows red while play goes on.
        H.Use("数字7", slots[2]);
        Assert.True(slots[0].red.activeSelf && ui.isGameStart);
        Assert.Equal(new[] { "数字1" }, H.Pack());
        // Tapping the 1 in slot 0 clears that slot's marks and isHave and returns the digit,
        // leaving two 1s in the pack. Dropping the second one back refills the slot, and the wrong
        // code shows red again.
        H.Tap(slots[0].one);
        Assert.False(slots[0].red.activeSelf || slots[0].littleOne.activeSelf || slots[0].one.activeSelf || slots[0].isHave);
        Assert.Equal(new[] { "数字1", "数字1" }, H.Pack());
        H.Drop(ItemPack.Instance.itemGrids[1], slots[0].gameObject);
        Assert.True(slots[0].one.activeSelf && slots[0].red.activeSelf && slots[0].isHave);
    }
}
