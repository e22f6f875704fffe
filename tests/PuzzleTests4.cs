using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>P10 weather and garden, P11 market and cooking.</summary>
public class PuzzleTests4
{
    [Fact]
    public void SunRainMagnifierAndTheSnowmanRope()
    {
        UIGameManager ui = H.Level();
        H.Objs("-CaoDuiHave -CaoDuiFIre WellLid -RightShengZi Player -PlayerTui -PlayerDown");
        Sun sun = H.Put<Sun>("SunArea", "rain");
        sun.gameObjects = H.Objs("Sun -CloundBad CloundGood -BlackRain BlackRainStart BlackRainEnd");
        sun.gameObjects[3].AddComponent<CanvasGroup>();
        sun.prop = H.Put<Prop>("SunProp");
        sun.prop.itemSprite = Scenes.Art("太阳");
        sun.Action();
        Assert.True(sun.rain.activeSelf && sun.isRain && H.O("CloundBad").activeSelf && !H.O("Sun").activeSelf);
        Assert.Equal(new[] { "太阳" }, H.Pack());
        Assert.True(H.O("BlackRain").activeSelf);
        CaoDui hay = H.Put<CaoDui>("CaoDui");
        H.Use("放大镜", hay);
        Assert.True(hay.GetComponent<Image>().enabled);
        Clound cloud = H.Put<Clound>("Clound");
        cloud.sun = sun;
        H.Drop(ItemPack.Instance.itemGrids[0], cloud.gameObject);
        Assert.True(!sun.isRain && !sun.rain.activeSelf && H.O("Sun").activeSelf && H.O("CloundGood").activeSelf);
        Engine.Run(2.1f);
        Assert.False(H.O("BlackRain").activeSelf);
        H.Drop(ItemPack.Instance.itemGrids.First(g => g.GetItem().name == "放大镜"), hay.gameObject);
        Assert.True(H.O("CaoDuiHave").activeSelf && !hay.GetComponent<Image>().enabled);
        Engine.Run(0.5f);
        Assert.True(H.O("CaoDuiFIre").activeSelf);
        Engine.Run(0.5f);
        Assert.False(H.O("CaoDuiFIre").activeSelf);

        House house = H.Put<House>("House");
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
        river.prop = H.Put<Prop>("Water");
        river.prop.itemSprite = Scenes.Art("满水的木桶");
        H.Use("木桶", river, river.EnterAction);
        Assert.Equal(new[] { "满水的木桶" }, H.Pack());
        river.Action();
        Assert.True(H.O("PlayerDown").activeSelf);
        PuzzleTests1.Lost(ui, "失败之墓地");

        ui = H.Level();
        H.Objs("Player -PlayerTui PlayerDown");
        H.O("PlayerDown").transform.position = new Vector3(50, 0, 0);
        H.Put<House>("House").Action();
        Engine.Run(1.5f);
        Assert.Equal(50f, H.O("PlayerTui").transform.position.x);
        PuzzleTests1.Lost(ui, "失败之墓地");

        ui = H.Level();
        Honeycomb comb = H.Put<Honeycomb>("Honeycomb");
        comb.gameObjects = H.Objs("Flower4");
        comb.gameObject.AddComponent<Prop>().itemSprite = Scenes.Art("蜂窝");
        comb.Action();
        Assert.True(!comb.gameObject.activeSelf && H.Pack().Contains("蜂窝"));
        H.O("Flower4").SetActive(false);
        comb.gameObject.SetActive(true);
        comb.Action();
        PuzzleTests1.Lost(ui, "失败之男主马蜂");

        H.Level();
        Grass grass = H.Put<Grass>("Grass", "rope");
        Cactus cactus = H.Put<Cactus>("Cactus");
        cactus.prop = H.Put<Prop>("Needle");
        cactus.prop.itemSprite = Scenes.Art("刺");
        YeZi leaves = H.Put<YeZi>("YeZi", "shuDui");
        H.Use("扫帚", leaves);
        Assert.True(leaves.gameObject.activeSelf);
        H.Use("扫把", leaves);
        H.Use("钳子", grass);
        H.Use("钳子", cactus);
        Assert.True(grass.rope.activeSelf && !grass.gameObject.activeSelf && leaves.shuDui.activeSelf && !leaves.gameObject.activeSelf);
        Assert.Contains("刺", H.Pack());
    }

    static Parterre Garden(string name)
    {
        Parterre garden = H.Put<Parterre>(name);
        garden.gameObjects = H.Objs("Stage0 -Stage1 -Stage2 -Stage3 -Stage4");
        garden.showItem = H.Objs("Teacher -TeacherDiscovery -TeacherTurn TeacherEnd");
        garden.showItem[1].transform.position = new Vector3(500, 0, 0);
        garden.prop = H.Put<Prop>("Bucket");
        garden.prop.itemSprite = Scenes.Art("木桶");
        return garden;
    }

    [Fact]
    public void ParterreWateringOverwateringAndTheS17Walk()
    {
        UIGameManager ui = H.Level();
        Parterre garden = Garden("S17ParterreArea");
        Engine.Step();
        for (int i = 0; i < 3; i++) H.Use("满水的木桶", garden, garden.EnterAction);
        Assert.True(H.O("Stage3").activeSelf && H.O("TeacherTurn").activeSelf && !H.O("Teacher").activeSelf);
        Assert.Equal(new[] { "木桶", "木桶", "木桶" }, H.Pack());
        Engine.Run(16);
        Assert.False(H.O("TeacherDiscovery").activeSelf);
        PuzzleTests1.Won(ui);

        ui = H.Level();
        garden = Garden("ParterreArea");
        for (int i = 0; i < 4; i++)
        {
            ItemPack.Instance.itemGrids[0].TakeAway();
            H.Use("满水的木桶", garden, garden.EnterAction);
        }
        Assert.True(H.O("Stage4").activeSelf && !ui.isGameStart);
        PuzzleTests1.Lost(ui, "失败之玫瑰花枯萎");

        ui = H.Level();
        Random.InitState(1);
        Garden("S17ParterreArea");
        Engine.Run(16);
        Assert.True(H.O("TeacherDiscovery").activeSelf && !H.O("Teacher").activeSelf);
        PuzzleTests1.Lost(ui);
    }
}
