/*
 * Plays the kitchen, woods, ground, bridge, vine and bird nest puzzles on blank levels. Each
 * script's fields are wired to named objects through H.Put, H.Objs and H.Item, then the script is
 * driven with item drops, taps, direct action calls and Engine.Run. Kitchen and Woods build the
 * named objects those puzzles find, so they must run after H.Level and before the script acts.
 * Results are read from which objects are shown and from the pack, and wins and losses go through
 * PuzzleTests1.Won and Lost.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The kitchen, the woodcutter and the moon, the bird nest.</summary>
public class PuzzleTests2
{
    [Fact]
    public void FlourBlownByTheFanExplodesOnTheGasCooker()
    {
        UIGameManager ui = H.Level();
        Pot pot = H.Put<Pot>("Pot", "flour", "flourSan", "fanOpen");
        // Fan and Pot must share the same flour, flourSan and fanOpen objects, and GasCooker the
        // same flourSan, because the chain is checked through pot's fields after the fan and the
        // cooker act.
        Fan fan = H.Put<Fan>("Fan", "fanOpen");
        (fan.flour, fan.flourSan, fan.fanOpen, fan.pot) = (pot.flour, pot.flourSan, pot.fanOpen, pot);
        GasCooker gas = H.Put<GasCooker>("GasCooker", "redButton", "fair", "boom", "pot", "potArea", "NPC3", "NPC4");
        gas.flourSan = pot.flourSan;
        // With PropType.场景 and an itemSprite, the flour prop is picked up by a tap, leaving only
        // 面粉 in the pack.
        FlourProp flour = H.Put<FlourProp>("Flour", "teacher");
        (flour.propType, flour.itemSprite) = (PropType.场景, Scenes.Art("面粉"));
        H.Tap(flour.gameObject);
        Assert.Equal(new[] { "面粉" }, H.Pack());
        // Placing 锅 on the cooker shows pot and potArea. The flour dropped on pot then marks it
        // used and shows the flour.
        H.Use("锅", gas);
        Assert.True(gas.pot.activeSelf && gas.potArea.activeSelf);
        H.Drop(ItemPack.Instance.itemGrids[0], pot.gameObject);
        Assert.True(pot.isUse && pot.flour.activeSelf);
        fan.Action();
        Assert.True(pot.flourSan.activeSelf && !pot.flour.activeSelf);
        // flourSan is showing by now, so the fire appears and play stops at once, and the
        // explosion and NPC3 follow within 1.1 seconds.
        gas.ClickPlayAction();
        Assert.True(gas.fair.activeSelf && !ui.isGameStart);
        Engine.Run(1.1f);
        Assert.True(gas.boom.activeSelf && gas.NPC3.activeSelf && !gas.NPC1.activeSelf);
        PuzzleTests1.Won(ui, "成功之面粉爆炸");
    }

    static Pot Kitchen()
    {
        // Creates the kitchen objects by name; those with '-' start hidden, and each test shows
        // Fire itself.
        H.Objs("-Fire -Oil1 -FanQie1 -Sugar1 -Chicken -Bad -Good Player Teacher -PlayerGanGa -TeacherAngle -PlayerTake1 -PlayerTake2 -PlayerTake3 -PlayerTake4 Plate");
        return H.Put<Pot>("Pot");
    }

    [Fact]
    public void PotTakesItsIngredientsInOrderOnly()
    {
        UIGameManager ui = H.Level();
        Pot pot = Kitchen();
        H.O("Fire").SetActive(true);
        // With Fire showing, the ingredients must go in this order. After the fourth, Good shows
        // and play stops.
        foreach (string item in new[] { "植物油", "番茄", "白糖", "乌鸡蛋" })
        {
            H.Use(item, pot);
        }
        Assert.True(H.O("Good").activeSelf && !H.O("Sugar1").activeSelf && !ui.isGameStart);
        // A further 番茄 after the dish is done is not taken, so it stays in the pack.
        H.Use("番茄", pot);
        Assert.Equal(new[] { "番茄" }, H.Pack());
        Engine.Run(0.8f);
        Assert.True(H.O("PlayerTake4").activeSelf && pot.GetComponent<CanvasGroup>().alpha == 0);
        PuzzleTests1.Won(ui, "成功之厨师王");
        // Only the win key may be set here; the loss key must not be.
        Assert.False(PlayerPrefs.HasKey("失败之厨师帽"));

        ui = H.Level();
        pot = Kitchen();
        H.O("Fire").SetActive(true);
        // Starting with 番茄 instead of 植物油 breaks the order and loses under 失败之厨师帽.
        H.Use("番茄", pot);
        Assert.True(H.O("PlayerGanGa").activeSelf && H.O("TeacherAngle").activeSelf);
        PuzzleTests1.Lost(ui, "失败之厨师帽");

        ui = H.Level();
        // Tapping this flour prop in an otherwise empty level shows teacherDiscovery and
        // playerTurn, adds nothing to the pack, and loses.
        FlourProp flour = H.Put<FlourProp>("Flour", "teacherDiscovery", "playerTurn");
        flour.propType = PropType.场景;
        H.Tap(flour.gameObject);
        Assert.True(flour.teacherDiscovery.activeSelf && flour.playerTurn.activeSelf && H.Pack().Length == 0);
        PuzzleTests1.Lost(ui);
    }

    static Tree Woods()
    {
        // showItem index 4 is Teacher, and it is also appended to hideItem, so it sits in both
        // lists.
        Tree tree = H.Put<Tree>("Tree");
        tree.showItem = H.Objs("-PlayerTakeCopper -PlayerCutCopper -PlayerTakeGold -PlayerCutGold -Teacher -TeacherTurn MoonArea -BadTree -Wind -Player");
        tree.hideItem = H.Objs("GoodTree Clound").Append(tree.showItem[4]).ToArray();
        // MoonArea starts with raycasts off so the test can see the gold axe turn them on.
        H.O("MoonArea").AddComponent<Image>().raycastTarget = false;
        return tree;
    }

    [Fact]
    public void GoldAxeBringsOutTheMoonAndTheWerewolfWins()
    {
        UIGameManager ui = H.Level();
        Tree tree = Woods();
        // 金斧头 stops play. 0.85 seconds later play resumes with BadTree and Wind shown, GoodTree
        // hidden, and raycasts moved from the tree to MoonArea.
        H.Use("金斧头", tree);
        Assert.False(ui.isGameStart);
        Engine.Run(0.85f);
        Assert.True(ui.isGameStart && H.O("BadTree").activeSelf && H.O("Wind").activeSelf && !H.O("GoodTree").activeSelf);
        Assert.True(H.O("MoonArea").GetComponent<Image>().raycastTarget && !tree.GetComponent<Image>().raycastTarget);
        Moon moon = H.Put<Moon>("Moon", "playerChange", "teacherTurn");
        // Three Action calls step the clouds from Clound0 to Clound2. The third also shows
        // playerChange and teacherTurn and wins.
        moon.cloundState = H.Objs("Clound0 -Clound1 -Clound2");
        moon.Action();
        Assert.True(H.O("Clound1").activeSelf && !H.O("Clound0").activeSelf);
        moon.Action();
        moon.Action();
        Assert.True(H.O("Clound2").activeSelf && moon.playerChange.activeSelf && moon.teacherTurn.activeSelf);
        PuzzleTests1.Won(ui, "成功之狼人");
    }

    [Fact]
    public void OtherAxesHolesAndTheBridge()
    {
        UIGameManager ui = H.Level();
        // 铜斧头 leaves GoodTree standing, and the teacher turns within 2.9 seconds, a loss.
        H.Use("铜斧头", Woods());
        Engine.Run(2.9f);
        Assert.True(H.O("TeacherTurn").activeSelf && H.O("GoodTree").activeSelf);
        PuzzleTests1.Lost(ui);

        H.Level();
        Tree tree = Woods();
        // Objects for the plain 斧头. After it the tree has gone bad and the prop's 斧头头 is in the
        // pack.
        H.Objs("-PlayerTake -PlayerCut TreeGood -TreeBad -Player");
        tree.prop = H.Item("AxeHead", "斧头头");
        H.Use("斧头", tree);
        Engine.Run(0.85f);
        Assert.True(H.O("TreeBad").activeSelf && !H.O("TreeGood").activeSelf && H.Pack().Contains("斧头头"));

        ui = H.Level();
        FissureAndHole ground = H.Put<FissureAndHole>("Ground");
        ground.showItem = H.Objs("-Hole1 -Fissure2 -Hole2 -Fissure3 -Hole3 -PlayerDown -MieBa");
        // hideItem holds Fissure1 and the first five showItem entries, Hole1, Fissure2, Hole2,
        // Fissure3 and Hole3, but not PlayerDown or MieBa.
        ground.hideItem = H.Objs("Fissure1").Concat(ground.showItem.Take(5)).ToArray();
        ground.Fissure1Action();
        // Each Use passes ground.Enter as the drop's enter callback. After Fissure1Action, 银斧头
        // alone must not show Fissure3. Then 铜斧头, Fissure2Action, 银斧头 and Fissure3Action leave
        // Hole3 as the only hole shown and Fissure1 gone.
        H.Use("银斧头", ground, ground.Enter);
        Assert.False(H.O("Fissure3").activeSelf);
        H.Use("铜斧头", ground, ground.Enter);
        ground.Fissure2Action();
        H.Use("银斧头", ground, ground.Enter);
        ground.Fissure3Action();
        Assert.True(H.O("Hole3").activeSelf && !H.O("Hole2").activeSelf && !H.O("Fissure1").activeSelf);
        // Clicking the hole drops the player in within 1.5 seconds and loses under 失败之墓地灭霸.
        ground.ClickHole();
        Engine.Run(1.5f);
        Assert.True(H.O("PlayerDown").activeSelf && H.O("MieBa").activeSelf);
        PuzzleTests1.Lost(ui, "失败之墓地灭霸");

        // Runs the bridge twice. With PlayerChange shown, PlayerLeft shows and the level is won;
        // with it hidden, PlayerLeftTurn shows and the level is lost.
        foreach (bool changed in new[] { true, false })
        {
            ui = H.Level();
            Bridge bridge = H.Put<Bridge>("Bridge");
            bridge.gameObjects = H.Objs((changed ? "" : "-") + "PlayerChange -PlayerLeft -PlayerLeftTurn");
            bridge.Action();
            Assert.True(H.O(changed ? "PlayerLeft" : "PlayerLeftTurn").activeSelf);
            if (changed) PuzzleTests1.Won(ui, "成功之牛郎"); else PuzzleTests1.Lost(ui, "失败之鹊桥");
        }

        // Cirrus is placed in the level left by the last bridge round, after its loss.
        Cirrus cirrus = H.Put<Cirrus>("Cirrus");
        cirrus.position = H.Objs("P0 P1").Select(g => g.transform).ToArray();
        cirrus.position[1].position = new Vector3(0, 100, 0);
        cirrus.showItem = H.Objs("-Vine");
        // Three rounds of two Action calls and one second each must show the vine and hide the
        // cirrus.
        for (int i = 0; i < 3; i++)
        {
            cirrus.Action();
            cirrus.Action();
            Engine.Run(1);
        }
        Assert.True(H.O("Vine").activeSelf && !cirrus.cirrus.activeSelf);
    }

    [Fact]
    public void BirdNestWormStoneAndWhistle()
    {
        UIGameManager ui = H.Level();
        BirdHome nest = H.Put<BirdHome>("Nest");
        // The names with '-' start hidden. BirdHome gets all of them through gameObjects.
        nest.gameObjects = H.Objs("Bird -BirdFly -Bird2 -Teacher -TeacherTurn Player -PlayerTurn -Whistle -BirdHomeDown -Riband BirdHome");
        nest.prop = H.Item("WhistleProp", "哨子");
        // 蚯蚓 with EnterAction1 sends the bird off and is used up. 小石头 then brings the nest down,
        // shows Riband and disables the nest's image.
        H.Use("蚯蚓", nest, nest.EnterAction1);
        Assert.True(H.O("BirdFly").activeSelf && !H.O("Bird").activeSelf && H.Pack().Length == 0);
        H.Use("小石头", nest, nest.EnterAction1);
        Assert.True(H.O("BirdHomeDown").activeSelf && H.O("Riband").activeSelf && !nest.GetComponent<Image>().enabled);
        H.O("Whistle").SetActive(true);
        // Action2 hands over the prop's 哨子 and hides Whistle and BirdHomeDown.
        nest.Action2();
        Assert.Equal(new[] { "哨子" }, H.Pack());
        Assert.False(H.O("Whistle").activeSelf || H.O("BirdHomeDown").activeSelf);

        ui = H.Level();
        nest = H.Put<BirdHome>("Nest");
        nest.gameObjects = H.Objs("Bird -BirdFly -Bird2 -Teacher TeacherTurn Player -PlayerTurn -Whistle");
        H.O("TeacherTurn").SetActive(false);
        // With no worm first, the stone leaves the bird at home: Bird2 and PlayerTurn show by 2.5
        // seconds, and the level is lost.
        H.Use("小石头", nest, nest.EnterAction1);
        Engine.Run(2.5f);
        Assert.True(H.O("Bird2").activeSelf && H.O("PlayerTurn").activeSelf);
        PuzzleTests1.Lost(ui);
    }
}
