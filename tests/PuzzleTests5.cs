/*
 * These tests play the rope, bookcase, butterfly and final-level puzzles through with simulated
 * time. Helpers build each puzzle area with its named fields or arrays. The tests then apply items
 * in a set order and check objects, positions and the win or loss through PuzzleTests1. The
 * level-23 and level-24 tests start a saved game by key, so their scene reads the stored values,
 * such as the "Egg" number the cooking puzzle wrote.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rope and the books, the butterfly, the last levels.</summary>
public class PuzzleTests5
{
    static RopeArea Rope()
    {
        return H.Put<RopeArea>("RopeArea", "weakMen", "playerUp", "playerDown", "rope");
    }

    [Fact]
    public void RopeAndTheWeakManLetThePlayerClimbOut()
    {
        UIGameManager ui = H.Level();
        RopeArea rope = Rope();
        // The weak man on his own, followed by a tap, shows neither him nor the climbing player.
        H.Use("文弱男", rope);
        H.Tap(rope.gameObject);
        Assert.False(rope.weakMen.activeSelf || rope.playerUp.activeSelf);
        H.Use("草绳", rope);
        // Once the rope is used, dropping the first slot onto the area shows both the rope and
        // weakMen. A tap then lifts the player, which wins after two seconds.
        H.Drop(ItemPack.Instance.itemGrids[0], rope.gameObject);
        Assert.True(rope.rope.activeSelf && rope.weakMen.activeSelf);
        H.Tap(rope.gameObject);
        Assert.True(rope.playerUp.activeSelf && !rope.player.activeSelf);
        Engine.Run(2);
        PuzzleTests1.Won(ui);

        ui = H.Level();
        rope = Rope();
        // Using only the rope and then tapping sends playerDown back to startPosition within three
        // seconds, a loss.
        H.Use("草绳", rope);
        H.Tap(rope.gameObject);
        Engine.Run(3);
        Assert.True(rope.playerDown.transform.position == rope.startPosition.position);
        PuzzleTests1.Lost(ui, "失败之男主救护车");
    }

    [Fact]
    public void BooksKeyScrewsAndTheTeachersMagazine()
    {
        UIGameManager ui = H.Level();
        BookProp book = H.Put<BookProp>("RedBook");
        book.itemSprite = Scenes.Art("小红书");
        Sign sign = H.Put<Sign>("Sign");
        sign.itemSprite = Scenes.Art("牌子");
        H.Tap(book.gameObject);
        H.Tap(sign.gameObject);
        // Pick-up order decides slot order: the book goes into slot 0 and the sign into slot 1.
        Assert.Equal(new[] { "小红书", "牌子" }, H.Pack());
        GameObject[] images = H.Objs("Bookcase Red Blue Green Purple Cyan Yellow Screwdriver");
        foreach (GameObject image in images) image.AddComponent<CanvasGroup>().alpha = 0;
        Bookcase shelf = H.Put<Bookcase>("Bookcase");
        Bookcase cabinet = H.Put<Bookcase>("Cabinet2Turn");
        // Both bookcases share one array of eight faded images, so any puzzle step can reveal any
        // of them.
        shelf.gameObjects = cabinet.gameObjects = images;
        H.Drop(ItemPack.Instance.itemGrids[0], shelf.gameObject);
        H.Use("小黄书", shelf);
        H.Use("螺丝刀", cabinet);
        // Only images[1] (Red) and images[7] (Screwdriver) reach alpha 1; the second book item
        // leaves all the others at 0.
        Assert.Equal(new[] { 0f, 1f, 0f, 0f, 0f, 0f, 0f, 1f }, images.Select(i => i.GetComponent<CanvasGroup>().alpha));

        Key key = H.Put<Key>("Lock");
        key.gameObjects = images;
        H.Use("钥匙", key);
        Engine.Run(2);
        // Two seconds after the key is used, images[0] pivots on its right edge at (1, 0) and has
        // turned to -90 degrees, swinging the case open.
        Assert.Equal(new Vector2(1, 0).ToString(), images[0].GetComponent<RectTransform>().pivot.ToString());
        Assert.Equal(-90f, images[0].transform.eulerAngles.z);

        GameObject[] picture = H.Objs("Screw1 Screw2 Einstein EndPosition -EinsteinDown");
        // EndPosition is placed at y = -400.
        picture[3].transform.position = new Vector3(0, -400, 0);
        Screw first = H.Put<Screw>("Screw1Area"), second = H.Put<Screw>("Screw2Area");
        first.gameObjects = second.gameObjects = picture;
        // Removing the second screw first tilts the picture to -45 degrees. Removing the first one
        // then hides the picture and both screws and shows EinsteinDown.
        H.Use("螺丝刀", second);
        Engine.Run(1);
        Assert.Equal(-45f, picture[2].transform.eulerAngles.z);
        H.Use("螺丝刀", first);
        Engine.Run(1);
        Assert.True(picture[4].activeSelf && !picture[2].activeSelf && !picture[0].activeSelf && !picture[1].activeSelf);

        Barbell barbell = H.Put<Barbell>("Barbell", "PaperFlower");
        // The scissors destroy the barbell, which shows as null after one Step, and reveal
        // PaperFlower.
        H.Use("剪刀", barbell);
        Engine.Step();
        Assert.True(barbell == null && H.O("PaperFlower").activeSelf);
        WomenTeacherArea area = H.Put<WomenTeacherArea>("WomenTeacherArea", "womenTeacherTurn", "other");
        // The paper flower shows "other" and fades the area's own CanvasGroup to 0.
        H.Use("纸花", area);
        Assert.True(area.other.activeSelf && area.GetComponent<CanvasGroup>().alpha == 0);
        PuzzleTests1.Won(ui);

        ui = H.Level();
        area = H.Put<WomenTeacherArea>("WomenTeacherArea", "womenTeacherTurn", "playerTakeBook");
        // The magazine, whether given to the female teacher or dropped on the ground, ends in the
        // same loss.
        H.Use("杂志", area);
        Assert.True(area.playerTakeBook.activeSelf && !area.womenTeacher.activeSelf);
        PuzzleTests1.Lost(ui, "失败之女老师恶魔");

        ui = H.Level();
        Ground ground = H.Put<Ground>("Ground", "book");
        H.Use("杂志", ground);
        Assert.True(ground.book.activeSelf);
        PuzzleTests1.Lost(ui, "失败之女老师恶魔");
    }

    static SunFlower Flower()
    {
        SunFlower flower = H.Put<SunFlower>("SunFlower");
        flower.gameObjects = H.Objs("PlayerShake -PlayerFly -PlayerTurn -Glue Teacher1 -Teacher2");
        // posArray is 0, -300, -600 and -900 on x, one stop for each of the four stages.
        flower.posArray = new[] { 0, 1, 2, 3 }.Select(i => new Vector3(-300 * i, 0, 0)).ToArray();
        flower.playerMove = H.Objs("M0 M1 M2 M3").Select(g => g.transform).ToArray();
        return flower;
    }

    [Fact]
    public void ButterflyIsCaughtWithGlueOnly()
    {
        foreach (bool glue in new[] { true, false })
        {
            UIGameManager ui = H.Level();
            SunFlower flower = Flower();
            // Action2 before Action1 does nothing: the player does not fly.
            flower.Action2();
            Assert.False(H.O("PlayerFly").activeSelf);
            flower.Action1();
            Engine.Run(0.3f);
            Assert.True(H.O("Teacher2").activeSelf && H.O("PlayerFly").activeSelf);
            Engine.Run(4);
            // After Action1 and four seconds, bg sits at posArray[1], -300.
            Assert.Equal(-300f, flower.bg.localPosition.x);
            if (glue) H.Use("胶水", flower, flower.EnterSunFlower4);
            else
            {
                // Without glue, the scissors and a glue item dropped on the background with an
                // empty callback take the place of applying glue at stage 4.
                H.Use("剪刀", flower, flower.EnterSunFlower4);
                H.Drop(H.Give("胶水"), flower.bg.gameObject, () => { });
            }
            flower.Action2();
            Engine.Run(4.2f);
            flower.Action3();
            Engine.Run(4.2f);
            // Action2 and Action3, each given 4.2 seconds, carry bg to posArray[3], -900.
            Assert.Equal(-900f, flower.bg.localPosition.x);
            H.Use("胶水", flower, flower.EnterSunFlower4);
            // After the late glue use, the pack holds 1 item on the glue run and 3 on the other.
            Assert.Equal(glue ? 1 : 3, H.Pack().Length);
            flower.Action4();
            Engine.Run(2);
            // PlayerTurn shows only on the run without glue, and that run is the loss.
            Assert.Equal(!glue, H.O("PlayerTurn").activeSelf);
            if (glue) PuzzleTests1.Won(ui, "成功之蝴蝶"); else PuzzleTests1.Lost(ui, "失败之蝴蝶飞");
        }
    }

    [Fact]
    public void Level23ShowsTheEggThinkStored()
    {
        // The stored "Egg" value picks exactly one sprite: 0 shows Egg, 1 shows EggHave and 2
        // shows EggBad.
        foreach (var egg in new[] { (0, "Egg"), (1, "EggHave"), (2, "EggBad") })
        {
            H.Game(("CurrentLevel", 23), ("Tutorial", 1), ("Egg", egg.Item1));
            H.Objs("-Egg -EggHave -EggBad");
            Engine.Step();
            Assert.Equal(new[] { egg.Item2 }, new[] { "Egg", "EggHave", "EggBad" }.Where(n => H.O(n).activeSelf));
        }
    }

    [Fact]
    public void Level24IntroThenFourHelpersReunite()
    {
        UIGameManager ui = H.Game(("CurrentLevel", 24), ("Tutorial", 1));
        H.Objs("-bg3 -bg4 Bg4Player Bg4PlayerEnd -bg5 Bg5Player -Bg5PlayeXian -Bg5PlayerRunLittle Bg5PlayerRunEnd -Bg5PlayerRunTurn -bg6 -bg1 -Player -Muscel1 -Stunner1 pos1");
        H.O("bg4").AddComponent<Image>();
        H.O("bg5").AddComponent<Image>();
        GameObject[] slots = PuzzleTests3.Slots();
        Engine.Step();
        // The intro holds the game stopped through 17 seconds and starts it by 17.5 seconds, with
        // the last background music.
        Assert.False(ui.isGameStart || ui.rightBtn.activeSelf);
        Engine.Run(17);
        Assert.False(ui.isGameStart);
        Engine.Run(0.5f);
        Assert.True(ui.isGameStart && ui.rightBtn.activeSelf && H.O("Player").activeSelf && H.O("bg1").activeSelf && !H.O("bg6").activeSelf);
        Assert.Equal("LastBgm", SoundManager.Instance.bgmSource.clip.name);

        // Muscle and LittleDesk each put a muscle-man sprite into a slot, leaving two active
        // slots.
        H.Put<Muscle>("Muscle").Action();
        Engine.Run(2);
        H.Put<LittleDesk>("LittleDesk").ActionS24();
        Engine.Run(2);
        Assert.Equal(new[] { "肌肉男", "肌肉男" }, slots.Where(s => s.activeSelf).Select(s => s.GetComponent<Image>().sprite.name));
        H.Put<Stunner>("Stunner").propType = PropType.场景;
        H.Use("医疗箱", H.O("Stunner").GetComponent<Stunner>());
        Engine.Run(1);
        Assert.True(ui.isGameStart);
        // Adding the hero to the scene stops the game with the reunion ending.
        ui.scene.Add("主角");
        Assert.False(ui.isGameStart);
        Assert.Equal("大团圆", ui.gameCompleteImage.sprite.name);
        PuzzleTests1.Won(ui, "大团圆");
    }

    [Fact]
    public void Level24DoorOpensWithTheStonesGoneAndTheStairsEscape()
    {
        UIGameManager ui = H.Game(("CurrentLevel", 24), ("Tutorial", 1));
        // The scene component is disabled.
        ui.scene.enabled = false;
        H.Objs("Stone1 -Stone2 -Stone3 -OpenDoor bg1 -bg2 Player -BG1Player");
        EDoor door = H.Put<EDoor>("Door");
        // The door stays shut while Stone1 is still active.
        door.ActionS24();
        Assert.False(H.O("OpenDoor").activeSelf);
        H.O("Stone1").SetActive(false);
        door.ActionS24();
        Engine.Run(0.5f);
        Assert.True(H.O("OpenDoor").activeSelf && H.O("bg2").activeSelf && !H.O("bg1").activeSelf);
        // Opening the door sets the first pan stop to x = 500, so OnRight moves bg2 to -500.
        Assert.Equal(new Vector3(500, 0, 0), ui.imagePosition[0]);
        ui.OnRight();
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(-500, 0, 0), H.O("bg2").transform.localPosition);
        // ActionS24Door1 swaps Player for BG1Player, and two seconds later the escape is won.
        door.ActionS24Door1();
        Assert.True(H.O("BG1Player").activeSelf && !H.O("Player").activeSelf);
        Engine.Run(2);
        PuzzleTests1.Won(ui, "理智逃生");
    }
}
