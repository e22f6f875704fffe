/*
 * These tests play the weather, garden, market and cooking puzzles through from start to finish.
 * Each test builds a level, places puzzle components with their props, then applies items, taps or
 * drops and advances simulated time with Engine. It then checks which objects are shown, what the
 * pack holds and whether PuzzleTests1 sees a win or a loss. Many steps only work because of an
 * earlier one. For example, the cloud clears the rain only after the sun has started it, and the
 * magnifier lights the hay only once the sun is back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Weather and garden, market and cooking.</summary>
public class PuzzleTests4
{
    [Fact]
    public void SunRainMagnifierAndTheSnowmanRope()
    {
        UIGameManager ui = H.Level();
        H.Objs("-CaoDuiHave -CaoDuiFIre WellLid -RightShengZi Player -PlayerTui -PlayerDown");
        Sun sun = H.Put<Sun>("SunArea", "rain");
        sun.gameObjects = H.Objs("Sun -CloundBad CloundGood -BlackRain BlackRainStart BlackRainEnd");
        // Index 3 of the list is BlackRain. It gets a CanvasGroup before Action runs, and the test
        // later expects it to be hidden 2.1 seconds after the rain stops.
        sun.gameObjects[3].AddComponent<CanvasGroup>();
        sun.prop = H.Item("SunProp", "太阳");
        // Starting the rain hides the sun, shows the bad cloud and the rain, and puts the sun prop
        // into the pack as its only item.
        sun.Action();
        Assert.True(sun.rain.activeSelf && sun.isRain && H.O("CloundBad").activeSelf && !H.O("Sun").activeSelf);
        Assert.Equal(new[] { "太阳" }, H.Pack());
        Assert.True(H.O("BlackRain").activeSelf);
        CaoDui hay = H.Put<CaoDui>("CaoDui");
        // Using the magnifier while it rains leaves the hay's Image enabled, so the hay does not
        // catch fire under rain.
        H.Use("放大镜", hay);
        Assert.True(hay.GetComponent<Image>().enabled);
        Clound cloud = H.Put<Clound>("Clound");
        cloud.sun = sun;
        // Dropping the sun item from the first slot onto the cloud reverses the rain: isRain goes
        // false, and the sun and the good cloud come back.
        H.Drop(ItemPack.Instance.itemGrids[0], cloud.gameObject);
        Assert.True(!sun.isRain && !sun.rain.activeSelf && H.O("Sun").activeSelf && H.O("CloundGood").activeSelf);
        Engine.Run(2.1f);
        Assert.False(H.O("BlackRain").activeSelf);
        // The magnifier's slot is found by item name, not by a fixed index.
        H.Drop(ItemPack.Instance.itemGrids.First(g => g.GetItem().name == "放大镜"), hay.gameObject);
        Assert.True(H.O("CaoDuiHave").activeSelf && !hay.GetComponent<Image>().enabled);
        // The fire shows 0.5 seconds after the hay is lit and is gone after another 0.5 seconds.
        Engine.Run(0.5f);
        Assert.True(H.O("CaoDuiFIre").activeSelf);
        Engine.Run(0.5f);
        Assert.False(H.O("CaoDuiFIre").activeSelf);

        House house = H.Put<House>("House");
        // While WellLid is still active, the rope on the house does nothing and the game keeps
        // running; once the lid is hidden, the same use stops the game.
        H.Use("绳子", house);
        Assert.True(ui.isGameStart);
        H.O("WellLid").SetActive(false);
        H.Use("绳子", house);
        Assert.True(H.O("RightShengZi").activeSelf && !ui.isGameStart);
        Engine.Run(0.5f);
        Assert.True(H.O("PlayerDown").activeSelf);
        PuzzleTests1.Won(ui, "雪人笑了");
    }

    [Fact]
    public void RiverHoneycombHouseAndPliers()
    {
        UIGameManager ui = H.Level();
        River river = H.Put<River>("River");
        river.gameObjects = H.Objs("-PlayerDown");
        river.prop = H.Item("Water", "满水的木桶");
        // Filling the bucket at the river replaces the empty bucket with the full one, so the pack
        // holds just that one item.
        H.Use("木桶", river, river.EnterAction);
        Assert.Equal(new[] { "满水的木桶" }, H.Pack());
        river.Action();
        Assert.True(H.O("PlayerDown").activeSelf);
        PuzzleTests1.Lost(ui, "失败之墓地");

        ui = H.Level();
        H.Objs("Player -PlayerTui PlayerDown");
        // PlayerDown is placed at x = 50 so that the check after 1.5 seconds can show House moved
        // PlayerTui onto it.
        H.O("PlayerDown").transform.position = new Vector3(50, 0, 0);
        H.Put<House>("House").Action();
        Engine.Run(1.5f);
        Assert.Equal(50f, H.O("PlayerTui").transform.position.x);
        PuzzleTests1.Lost(ui, "失败之墓地");

        ui = H.Level();
        Honeycomb comb = H.Put<Honeycomb>("Honeycomb");
        comb.gameObjects = H.Objs("Flower4");
        comb.gameObject.AddComponent<Prop>().itemSprite = Scenes.Art("蜂窝");
        // The first Action, taken while Flower4 is active, hides the comb and adds its sprite to
        // the pack.
        comb.Action();
        Assert.True(!comb.gameObject.activeSelf && H.Pack().Contains("蜂窝"));
        H.O("Flower4").SetActive(false);
        comb.gameObject.SetActive(true);
        // With Flower4 hidden and the comb shown again, the same Action ends the level as a loss.
        comb.Action();
        PuzzleTests1.Lost(ui, "失败之男主马蜂");

        H.Level();
        Grass grass = H.Put<Grass>("Grass", "rope");
        Cactus cactus = H.Put<Cactus>("Cactus");
        cactus.prop = H.Item("Needle", "刺");
        YeZi leaves = H.Put<YeZi>("YeZi", "shuDui");
        // The first broom item leaves the leaves in place; only the second name clears them and
        // shows shuDui.
        H.Use("扫帚", leaves);
        Assert.True(leaves.gameObject.activeSelf);
        H.Use("扫把", leaves);
        // The pliers do two things: on the grass they show the rope and hide the grass, and on the
        // cactus they add the cactus prop to the pack.
        H.Use("钳子", grass);
        H.Use("钳子", cactus);
        Assert.True(grass.rope.activeSelf && !grass.gameObject.activeSelf && leaves.shuDui.activeSelf && !leaves.gameObject.activeSelf);
        Assert.Contains("刺", H.Pack());
    }

    /// <summary>
    /// This helper builds a bed with five growth stages, starting at Stage0, and four teacher
    /// poses, with TeacherDiscovery placed at x = 500 and the empty bucket as the prop.
    /// </summary>
    static Parterre Garden(string name)
    {
        Parterre garden = H.Put<Parterre>(name);
        garden.gameObjects = H.Objs("Stage0 -Stage1 -Stage2 -Stage3 -Stage4");
        garden.showItem = H.Objs("Teacher -TeacherDiscovery -TeacherTurn TeacherEnd");
        garden.showItem[1].transform.position = new Vector3(500, 0, 0);
        garden.prop = H.Item("Bucket", "木桶");
        return garden;
    }

    [Fact]
    public void ParterreWateringOverwateringAndTheS17Walk()
    {
        UIGameManager ui = H.Level();
        Parterre garden = Garden("S17ParterreArea");
        Engine.Step();
        // Three waterings reach Stage3 and turn the teacher. Each watering hands back an empty
        // bucket, so the pack ends with three of them.
        for (int i = 0; i < 3; i++) H.Use("满水的木桶", garden, garden.EnterAction);
        Assert.True(H.O("Stage3").activeSelf && H.O("TeacherTurn").activeSelf && !H.O("Teacher").activeSelf);
        Assert.Equal(new[] { "木桶", "木桶", "木桶" }, H.Pack());
        // After 16 seconds with the flowers watered, TeacherDiscovery never shows, so the level
        // counts as a win.
        Engine.Run(16);
        Assert.False(H.O("TeacherDiscovery").activeSelf);
        PuzzleTests1.Won(ui);

        ui = H.Level();
        garden = Garden("ParterreArea");
        // In the non-S17 area the first slot is taken away before each watering. The fourth
        // watering reaches Stage4, which stops the game as an over-watering loss.
        for (int i = 0; i < 4; i++)
        {
            ItemPack.Instance.itemGrids[0].TakeAway();
            H.Use("满水的木桶", garden, garden.EnterAction);
        }
        Assert.True(H.O("Stage4").activeSelf && !ui.isGameStart);
        PuzzleTests1.Lost(ui, "失败之玫瑰花枯萎");

        ui = H.Level();
        // With seed 1 and no watering, the teacher discovers the player within 16 seconds.
        Random.InitState(1);
        Garden("S17ParterreArea");
        Engine.Run(16);
        Assert.True(H.O("TeacherDiscovery").activeSelf && !H.O("Teacher").activeSelf);
        PuzzleTests1.Lost(ui);
    }

    static LittleDesk Desk()
    {
        // The nine names after the object name fill the desk's fields of the same names.
        return H.Put<LittleDesk>("LittleDesk", "door", "teacher", "teacherWatchBook", "playerTurn", "book", "womenTeacher", "womenTeacherEat", "womenTeacherFind", "playerEnd");
    }

    [Fact]
    public void ThreeCoinsBuyMeatForTheCoinKing()
    {
        UIGameManager ui = H.Level();
        for (int i = 0; i < 3; i++)
        {
            // Three Coin components, each tied to the scene, are tapped into the pack.
            Coin coin = H.Put<Coin>("Coin" + i);
            (coin.scene, coin.propType, coin.itemSprite) = (ui.scene, PropType.金币, Scenes.Art("硬币"));
            H.Tap(coin.gameObject);
        }
        // The fourth coin is a DestoryProp rather than a Coin. After one Step it is destroyed, and
        // the scene counter stays at 3 while the pack shows four coin sprites.
        DestoryProp last = H.Put<DestoryProp>("Coin3");
        (last.propType, last.itemSprite) = (PropType.金币, Scenes.Art("硬币"));
        H.Tap(last.gameObject);
        Engine.Step();
        Assert.True(last == null && ui.scene.Coin == 3);
        Assert.Equal(Enumerable.Repeat("硬币", 4), H.Pack());
        ShopMeat meat = H.Put<ShopMeat>("ShopMeat", "meat");
        ShopVegetables vegetables = H.Put<ShopVegetables>("ShopVegetables", "vegetables");
        // One coin leaves the meat hidden; after the further drops it shows with coinCount 2, and
        // one more coin shows the vegetables.
        H.Drop(ItemPack.Instance.itemGrids[0], meat.gameObject);
        Assert.False(meat.meat.activeSelf);
        H.Drop(ItemPack.Instance.itemGrids[1], meat.gameObject);
        H.Drop(ItemPack.Instance.itemGrids[2], meat.gameObject);
        H.Drop(ItemPack.Instance.itemGrids[2], vegetables.gameObject);
        Assert.True(meat.meat.activeSelf && meat.coinCount == 2 && vegetables.vegetables.activeSelf);
        LittleDesk desk = Desk();
        // The bowl of meat opens the door and turns the player. Four seconds later the teacher is
        // reading, giving the win with the small achievement.
        H.Use("一碗肉", desk);
        Assert.True(desk.door.activeSelf && desk.playerTurn.activeSelf && !ui.isGameStart);
        Engine.Run(4);
        Assert.True(desk.teacherWatchBook.activeSelf);
        PuzzleTests1.Won(ui, "硬币大王");
        Assert.True(ui.successLittleAchievement.activeSelf);
    }

    [Fact]
    public void DeskDishesWithAndWithoutCoins()
    {
        UIGameManager ui = H.Level();
        // Even with three coins already counted, the bowl of vegetables brings out the female
        // teacher after 3.5 seconds, a loss with the small failure achievement.
        ui.scene.Coin = 3;
        LittleDesk desk = Desk();
        H.Use("一碗菜", desk);
        Engine.Run(3.5f);
        Assert.True(desk.womenTeacherFind.activeSelf && desk.playerEnd.gameObject.activeSelf);
        PuzzleTests1.Lost(ui, "失败之女老师恶魔");
        Assert.True(ui.failLittleAchievement.activeSelf);

        ui = H.Level();
        desk = Desk();
        // The magazine also ends with the teacher reading, but the door stays shut and no small
        // achievement is shown.
        H.Use("杂志", desk);
        Engine.Run(4);
        Assert.True(desk.teacherWatchBook.activeSelf && !desk.door.activeSelf);
        PuzzleTests1.Won(ui);
        Assert.False(ui.successLittleAchievement.activeSelf);
    }

    [Fact]
    public void ThinkEndsByTheEggThatWasCooked()
    {
        // Each tuple gives the egg item, the value expected under the "Egg" key and a key that
        // must then exist, or null when none is checked.
        foreach (var egg in new[] { ("毛蛋", 1, "即将出生的鸡宝宝"), ("臭蛋", 2, "臭鸡蛋"), ("土鸡蛋", 0, null) })
        {
            UIGameManager ui = H.Level();
            H.Objs("PlayerTui -PlayerSmile -PlayerAngle Think -rightBtn");
            H.O("PlayerTui").AddComponent<Image>();
            Think think = H.Put<Think>("Think");
            think.gameObjects = H.Objs("Step0 -Step1 -Step2 -Step3");
            // Oil makes the player smile, and one second later the board moves from Step0 to Step1
            // and the smile ends.
            H.Use("植物油", think);
            Assert.True(H.O("PlayerSmile").activeSelf);
            Engine.Run(1);
            Assert.True(H.O("Step1").activeSelf && !H.O("Step0").activeSelf && !H.O("PlayerSmile").activeSelf);
            // Sugar at Step1 brings no smile.
            H.Use("白糖", think);
            Assert.False(H.O("PlayerSmile").activeSelf);
            // The board is switched straight to Step3 so that the egg is the next ingredient.
            think.gameObjects[1].SetActive(false);
            think.gameObjects[3].SetActive(true);
            // The egg stores its number under "Egg": 0 gives a smile, and 1 or 2 an angry face.
            // Think is hidden, and three seconds later PlayerTui stands at end2.
            H.Use(egg.Item1, think);
            Assert.Equal(egg.Item2, PlayerPrefs.GetInt("Egg"));
            Assert.True(H.O(egg.Item2 == 0 ? "PlayerSmile" : "PlayerAngle").activeSelf && !H.O("Think").activeSelf);
            Engine.Run(3);
            Assert.True(H.O("PlayerTui").transform.position == think.end2.position);
            PuzzleTests1.Won(ui, "成功之厨师王");
            if (egg.Item3 != null) Assert.True(PlayerPrefs.HasKey(egg.Item3));
        }
    }

    [Fact]
    public void MarketStallsAndTheEggNpc()
    {
        // With either NPC visible, Sale shows that NPC's "Find" pose and the level is lost.
        foreach (string npc in new[] { "EggNPCHave", "EggNPC" })
        {
            UIGameManager ui = H.Level();
            H.Objs("-EggNPCHave -EggNPC -EggNPCHaveFind -EggNPCFind MostPeople");
            H.O(npc).SetActive(true);
            H.Put<Sale>("Sale").Action();
            Assert.True(H.O(npc + "Find").activeSelf && !H.O(npc).activeSelf);
            PuzzleTests1.Lost(ui);
        }
        H.Level();
        H.Objs("-EggNPCHave -EggNPC MostPeople -LeftSale -MostPeople1 EggGuiZi1 -EggGuiZi2 -Panel PlayerTui");
        Sale sale = H.Put<Sale>("Sale");
        sale.gameObject.AddComponent<Prop>().itemSprite = Scenes.Art("人民币");
        // With no NPC, Sale hands over its money sprite and hides the crowd.
        sale.Action();
        Assert.True(H.Pack().Contains("人民币") && !H.O("MostPeople").activeSelf);
        EggGuiZi shelf = H.Put<EggGuiZi>("EggGuiZi1");
        shelf.prop = H.Item("Glasses", "老花镜");
        // Acting twice on the shelf still gives only one pair of glasses.
        shelf.Action();
        shelf.Action();
        Assert.Single(H.Pack(), "老花镜");
        // The flag item shows LeftSale and the second crowd. After two seconds the first shelf is
        // swapped for the second.
        H.Use("打折旗子", shelf);
        Assert.True(H.O("LeftSale").activeSelf && H.O("MostPeople1").activeSelf);
        Engine.Run(2);
        Assert.True(H.O("EggGuiZi2").activeSelf && !H.O("EggGuiZi1").activeSelf);
        EggGuiZi second = H.Put<EggGuiZi>("EggGuiZi2");
        // Glasses dropped on the second shelf show Panel and move it under PlayerTui.
        H.Drop(ItemPack.Instance.itemGrids.First(g => g.GetItem().name == "老花镜"), second.gameObject);
        Assert.True(H.O("Panel").activeSelf && H.O("Panel").transform.parent == H.O("PlayerTui").transform);

        UIGameManager game = H.Level();
        H.Objs("-PlayerEgg -EggDown EggDownSui");
        // Action2 on a bare shelf shows PlayerEgg after one second and ends in a loss.
        H.Put<EggGuiZi>("EggGuiZi").Action2();
        Engine.Run(1);
        Assert.True(H.O("PlayerEgg").activeSelf);
        PuzzleTests1.Lost(game, "失败之厨师帽");
    }
}
