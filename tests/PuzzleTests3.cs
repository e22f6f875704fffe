/*
 * Plays the stunner, basketball, ladder, stairs, muscle man, teacher and shelf puzzles on blank
 * levels. Each script is built with H.Put and its named objects with H.Objs, then driven while the
 * tests check shown objects, the pack and the end panels through PuzzleTests1. Slots gives the
 * scene four hidden slot objects through Engine.Set on its showGameObject field, plus five
 * sprites, so that adding a helper has somewhere to appear. Stunner builds one stunner setup that
 * two tests share.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The stunner and the basketball, ladders and stairs, weather and garden.</summary>
public class PuzzleTests3
{
    /// <summary>The level's four helper slots that Scene.Add fills.</summary>
    public static GameObject[] Slots()
    {
        // Each slot starts hidden with an Image, so a test can see one appear and read its sprite.
        GameObject[] slots = H.Objs("-Slot0 -Slot1 -Slot2 -Slot3");
        foreach (GameObject slot in slots) slot.AddComponent<Image>();
        Engine.Set(UIGameManager.Instance.scene, "showGameObject", slots);
        // After 医疗箱, the first slot is expected to show 万人迷, the third of these sprites.
        UIGameManager.Instance.scene.sprites = new[] { "肌肉男", "文弱男", "万人迷", "主角", "大团圆" }.Select(Scenes.Art).ToArray();
        return slots;
    }

    static Stunner Stunner()
    {
        Stunner stunner = H.Put<Stunner>("Stunner", "stunnerQuestion");
        stunner.propType = PropType.场景;
        // Gril1 and Gril2 start shown and the rest hidden. closePeople holds Boy, and openPeople
        // holds the hidden BoyUp.
        stunner.gameObjects = H.Objs("-StunnerJump Gril1 Gril2 -Gril1Turn -Gril2Turn -Teacher -TeacherTurn");
        (stunner.closePeople, stunner.openPeople) = (H.Objs("Boy"), H.Objs("-BoyUp"));
        return stunner;
    }

    [Fact]
    public void BasketballForTheStunnedBoyWins()
    {
        UIGameManager ui = H.Level();
        Stunner stunner = Stunner();
        // Tapping the stunner shows its question and swaps Boy for BoyUp, but adds nothing to the
        // pack.
        H.Tap(stunner.gameObject);
        Assert.True(stunner.stunnerQuestion.activeSelf && H.O("BoyUp").activeSelf && !H.O("Boy").activeSelf);
        Assert.Empty(H.Pack());
        // 篮球 makes the stunner jump and Gril1 turn. The teacher then turns within two seconds, and
        // the level is won.
        H.Use("篮球", stunner);
        Assert.True(H.O("StunnerJump").activeSelf && H.O("Gril1Turn").activeSelf && !stunner.GetComponent<Image>().enabled);
        Engine.Run(2);
        Assert.True(H.O("TeacherTurn").activeSelf);
        PuzzleTests1.Won(ui, "成功之鸡你太美");
    }

    [Fact]
    public void MedicalKitAddsAHelperAndTheBallFallsOnTheWire()
    {
        UIGameManager ui = H.Level();
        GameObject[] slots = Slots();
        H.Objs("-Stunner1 pos1");
        // Play stops on 医疗箱 and resumes a second later with the first slot shown and Stunner1
        // still hidden.
        H.Use("医疗箱", Stunner());
        Assert.False(ui.isGameStart);
        Engine.Run(1);
        Assert.True(ui.isGameStart && slots[0].activeSelf && !H.O("Stunner1").activeSelf);
        Assert.Equal("万人迷", slots[0].GetComponent<Image>().sprite.name);

        // Runs the wire twice, with a plain Action or with 石头 dropped through EnterAction. Only
        // the stone round shows PlayerThrow, and both rounds lose.
        foreach (bool stone in new[] { false, true })
        {
            ui = H.Level();
            H.Objs("Basketball");
            BasketBall ball = H.Put<BasketBall>("Wire");
            ball.gameObjects = H.Objs("-BasketballEnd Player -PlayerThrow -Stone");
            if (stone) H.Use("石头", ball, ball.EnterAction); else ball.Action();
            // The ball must land between 2.9 and 3.1 seconds after Action, or between 3.9 and 4.1
            // seconds after the stone.
            Engine.Run(stone ? 3.9f : 2.9f);
            Assert.False(H.O("BasketballEnd").activeSelf);
            Engine.Run(0.2f);
            Assert.True(H.O("BasketballEnd").activeSelf && H.O("PlayerThrow").activeSelf == stone);
            PuzzleTests1.Lost(ui);
        }
    }

    [Fact]
    public void LeftLadderOnTheShelfThenTheRightLadderWins()
    {
        UIGameManager ui = H.Level();
        // Objects the ladder and shelf find by name; PlayerGouEnd and Oil start shown.
        H.Objs("-TuiChe1 -PlayerGou PlayerGouEnd -PlayerTui Oil");
        Ladder left = H.Put<Ladder>("LeftLadder", "muscle", "teacher", "playerUp", "playerWatch");
        (left.propType, left.itemSprite) = (PropType.场景, Scenes.Art("梯子"));
        H.Tap(left.gameObject);
        Assert.Equal(new[] { "梯子" }, H.Pack());
        LadderArea shelf = H.Put<LadderArea>("LeftHuoJia", "ladder");
        shelf.prop = H.Item("Cart", "推车");
        // Dropping the ladder on the shelf shows it there along with PlayerGou. A second later
        // PlayerTui shows, Oil is gone and the shelf's 推车 is in the pack.
        H.Drop(ItemPack.Instance.itemGrids[0], shelf.gameObject);
        Assert.True(shelf.ladder.activeSelf && H.O("PlayerGou").activeSelf);
        Engine.Run(1);
        Assert.True(H.O("PlayerTui").activeSelf && !H.O("Oil").activeSelf && H.Pack().Contains("推车"));
        Ladder right = H.Put<Ladder>("RightLadder", "teacher", "playerUp", "playerWatch");
        right.propType = PropType.场景;
        // Tapping the right ladder shows playerUp and stops play. 2.6 seconds later playerWatch
        // shows, the teacher is gone, and the level is won.
        H.Tap(right.gameObject);
        Assert.True(right.playerUp.activeSelf && !ui.isGameStart);
        Engine.Run(2.6f);
        Assert.True(right.playerWatch.activeSelf && !right.teacher.activeSelf);
        PuzzleTests1.Won(ui, "成功之亭子");
    }

    [Fact]
    public void StairsRollWhoIsUpThere()
    {
        // Each seed is set, one Random.Range(1, 101) draw predicts the roll, and the seed is set
        // again so the TopOrDown activated next draws the same number. An n of 10 or less shows
        // the teacher and stops play, 11 to 55 shows the woman teacher, and 56 to 100 shows the
        // muscle man.
        for (int seed = 0; seed < 12; seed++)
        {
            UIGameManager ui = H.Level();
            TopOrDown stairs = H.Put<TopOrDown>("Stairs", "top", "teacher", "muscle", "womenTeacher");
            // top shares the three character objects of stairs and starts inactive, so its roll
            // happens at SetActive, after the seed is reset.
            TopOrDown top = H.Obj("TopStairs", false).AddComponent<TopOrDown>();
            (top.teacher, top.muscle, top.womenTeacher) = (stairs.teacher, stairs.muscle, stairs.womenTeacher);
            Random.InitState(seed);
            int n = Random.Range(1, 101);
            Random.InitState(seed);
            top.gameObject.SetActive(true);
            Assert.Equal(n <= 10, stairs.teacher.activeSelf && !ui.isGameStart);
            Assert.Equal(n > 10 && n <= 55, stairs.womenTeacher.activeSelf);
            Assert.Equal(n > 55, stairs.muscle.activeSelf);
        }
        H.Level();
        // top starts hidden and down shown, and each tap swaps the two.
        TopOrDown walk = H.Put<TopOrDown>("Stairs", "top");
        H.Tap(walk.gameObject);
        Assert.True(walk.top.activeSelf && !walk.down.activeSelf);
        H.Tap(walk.gameObject);
        Assert.True(!walk.top.activeSelf && walk.down.activeSelf);
    }

    [Fact]
    public void MuscleManWeakManTeachersAndTestPaper()
    {
        UIGameManager ui = H.Level();
        Ladder left = H.Put<Ladder>("LeftLadder", "muscleShank");
        left.propType = PropType.场景;
        // Tapping a ladder with muscleShank shows it instead of picking the ladder up, and loses
        // under 失败之亭子肌肉男.
        H.Tap(left.gameObject);
        Assert.True(left.muscleShank.activeSelf && H.Pack().Length == 0);
        PuzzleTests1.Lost(ui, "失败之亭子肌肉男");

        ui = H.Level();
        WeakMen weak = H.Put<WeakMen>("WeakMen", "weakMen", "player");
        (weak.propType, weak.itemSprite) = (PropType.场景, Scenes.Art("文弱男"));
        // Tapping WeakMen shows weakMen and player, sets its canvas alpha to 0 and puts 文弱男 in the
        // pack.
        H.Tap(weak.gameObject);
        Assert.True(weak.weakMen.activeSelf && weak.player.activeSelf && weak.canvas.alpha == 0);
        Assert.Equal(new[] { "文弱男" }, H.Pack());
        WomenTeacher women = H.Put<WomenTeacher>("WomenTeacher", "womenTeacherUp", "womenTeacherTurn", "opendoor");
        // Dropping 文弱男 on the woman teacher leaves it in the pack. 作业本 then stops play and hides
        // hand, and 1.5 seconds later play resumes with her object and canvas inactive.
        H.Drop(ItemPack.Instance.itemGrids[0], women.gameObject);
        H.Use("作业本", women);
        Assert.False(ui.isGameStart || women.hand.activeSelf);
        Assert.Equal(new[] { "文弱男" }, H.Pack());
        Engine.Run(1.5f);
        Assert.True(ui.isGameStart && !women.gameObject.activeSelf && !women.canvas.gameObject.activeSelf);
        TestPaper paper = H.Put<TestPaper>("TestPaper", "womenTeacherSit");
        paper.itemSprite = Scenes.Art("卷子");
        // Tapping the test paper adds 卷子. Dropping it on TestPaperArea shows forntTestPaper and
        // uses it up; within five seconds the teacher shows, openDoor is hidden, and the level is
        // won with no key checked.
        H.Tap(paper.gameObject);
        TestPaperArea desk = H.Put<TestPaperArea>("TestPaperArea", "openDoor", "openDoorTeacher", "forntTestPaper", "teacher", "playerTurn");
        H.Drop(ItemPack.Instance.itemGrids.First(g => g.GetItem().name == "卷子"), desk.gameObject);
        Assert.True(desk.forntTestPaper.activeSelf && !H.Pack().Contains("卷子"));
        Engine.Run(5);
        Assert.True(desk.teacher.activeSelf && !desk.openDoor.activeSelf);
        PuzzleTests1.Won(ui);

        ui = H.Level();
        TopArea topArea = H.Put<TopArea>("TopArea", "topPlayer", "openDoor", "teacher", "techerDiscovery");
        // 肌肉男的衣服 on the top area shows topPlayer and techerDiscovery within three seconds, a loss.
        H.Use("肌肉男的衣服", topArea);
        Engine.Run(3);
        Assert.True(topArea.topPlayer.activeSelf && topArea.techerDiscovery.activeSelf);
        PuzzleTests1.Lost(ui);

        ui = H.Level();
        MuscleProp muscleProp = H.Put<MuscleProp>("MuscleProp", "water");
        // 矿泉水 on the muscle prop loses within two seconds, under 失败之运动会肌肉男.
        H.Use("矿泉水", muscleProp);
        Engine.Run(2);
        PuzzleTests1.Lost(ui, "失败之运动会肌肉男");

        ui = H.Level();
        Muscle muscle = H.Put<Muscle>("Muscle", "teacher", "muscleTurn");
        // 哑铃 shows muscleTurn and stops play, and a second later the level is lost under
        // 失败之与肌肉男一起罚站.
        H.Use("哑铃", muscle);
        Assert.True(muscle.muscleTurn.activeSelf && !ui.isGameStart);
        Engine.Run(1);
        PuzzleTests1.Lost(ui, "失败之与肌肉男一起罚站");
    }

    [Fact]
    public void ShelfSonAndOilCart()
    {
        UIGameManager ui = H.Level();
        H.Objs("NpCGou -NpcDown");
        LadderArea shelf = H.Put<LadderArea>("Shelf");
        // The shelf's own Prop has no sprite here. With NpCGou shown, ActionS22 shows NpcDown
        // within 1.5 seconds, and the level is lost.
        shelf.gameObject.AddComponent<Prop>();
        shelf.ActionS22();
        Engine.Run(1.5f);
        Assert.True(H.O("NpcDown").activeSelf);
        PuzzleTests1.Lost(ui, "失败之厨师帽");

        ui = H.Level();
        H.Objs("-NpCGou -LeftLadder -TuiChe1 -PlayerGou -PlayerTui");
        shelf = H.Put<LadderArea>("Shelf");
        shelf.gameObject.AddComponent<Prop>().itemSprite = Scenes.Art("货架");
        // With NpCGou hidden and the Prop given 货架, ActionS22 hides the shelf and puts 货架 in the
        // pack.
        shelf.ActionS22();
        Assert.True(!shelf.gameObject.activeSelf && H.Pack().Contains("货架"));
        Oil oil = H.Put<Oil>("Oil");
        oil.propType = PropType.场景;
        // Tapping the oil shows TuiChe1 and PlayerGou, and PlayerTui a second later.
        H.Tap(oil.gameObject);
        Assert.True(H.O("TuiChe1").activeSelf && H.O("PlayerGou").activeSelf);
        Engine.Run(1);
        Assert.True(H.O("PlayerTui").activeSelf);

        shelf = H.Put<LadderArea>("Son");
        shelf.gameObjects = H.Objs("-SonUp Basketball");
        shelf.prop = H.Item("Ball", "篮球");
        // 班主任儿子 on Son hides Basketball, keeps play running and adds the shelf's 篮球. That ball
        // then wins on a new stunner.
        H.Use("班主任儿子", shelf);
        Engine.Run(1);
        Assert.True(!H.O("Basketball").activeSelf && ui.isGameStart);
        H.Drop(ItemPack.Instance.itemGrids.First(g => g.HaveItem() && g.GetItem().name == "篮球"), Stunner().gameObject);
        Engine.Run(2);
        PuzzleTests1.Won(ui, "成功之鸡你太美");

        ui = H.Level();
        shelf = H.Put<LadderArea>("LadderArea");
        shelf.gameObjects = H.Objs("Player -PlayerUp PlayerUpEnd Ladder -LadderBad");
        H.O("Ladder").AddComponent<Image>();
        // LadderArea.Action with the Ladder image present shows LadderBad, disables the ladder's
        // image, and loses.
        shelf.Action();
        Engine.Run(1);
        Assert.True(H.O("LadderBad").activeSelf && !H.O("Ladder").GetComponent<Image>().enabled);
        PuzzleTests1.Lost(ui);
    }
}
