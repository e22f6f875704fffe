/*
 * Checks the pack flow through H: tapping a scene prop moves it into the pack and shows its sprite
 * in the tip panel, a full pack refuses the prop, and dragging a slot onto a target runs that
 * target's reaction only for the right item. A pressed slot's icon must also follow the pointer.
 * Each test starts from H.Game, which rebuilds the engine, the prefs and both scenes, so no state
 * carries from one test to the next.
 */
using UnityEngine;
using Xunit;

/// <summary>Picking up a prop and using an item on the scene.</summary>
public class PackTests
{
    [Fact]
    public void TapOnPropPutsItIntoThePackAndShowsTheTip()
    {
        UIGameManager ui = H.Game();
        GameObject scissors = ui.GetObj("JianDao");
        H.Tap(scissors);
        Assert.Equal(new[] { "剪刀" }, H.Pack());
        Assert.Equal("剪刀", ui.tipPanel.GetComponent<TipPanel>().itemImage.sprite.name);
        Assert.False(scissors.activeSelf);
    }

    [Fact]
    public void FullPackRefusesAProp()
    {
        UIGameManager ui = H.Game();
        // Five given items fill the pack, so the tap that follows finds no free slot; the prop
        // must stay active and out of the pack.
        for (int i = 0; i < 5; i++) H.Give("书" + i);
        H.Tap(ui.GetObj("JianDao"));
        Assert.True(ui.GetObj("JianDao").activeSelf);
        Assert.DoesNotContain("剪刀", H.Pack());
    }

    [Fact]
    public void ReleaseOverTargetRunsItsActionAndWrongItemStays()
    {
        UIGameManager ui = H.Game();
        ItemGrid broom = H.Give("扫帚");
        H.Drop(broom, ui.GetObj("Beer"));
        Assert.False(ui.GetObj("PoolBeer").activeSelf);
        Assert.Equal(new[] { "扫帚" }, H.Pack());

        ItemGrid scissors = H.Give("剪刀");
        H.Drop(scissors, ui.GetObj("Beer"));
        Assert.True(ui.GetObj("PoolBeer").activeSelf);
        Assert.True(ui.GetObj("Rubsh").activeSelf);
        // The right item clears the held slot. 扫帚 is still in the pack, so HideItemPack leaves the
        // pack open; only once the pack is empty does it close.
        Assert.Null(ui.currentItemGrid);
        Assert.Equal(new[] { "扫帚" }, H.Pack());
        ui.HideItemPack();
        Assert.True(ui.ItemPack.activeSelf);

        H.Drop(broom, ui.GetObj("Rubsh"));
        Assert.False(ui.GetObj("Rubsh").activeSelf);
        Assert.Empty(H.Pack());
        ui.HideItemPack();
        Assert.False(ui.ItemPack.activeSelf);
    }

    [Fact]
    public void HeldIconFollowsThePointer()
    {
        UIGameManager ui = H.Game();
        ItemGrid grid = H.Give("剪刀");
        UnityEngine.EventSystems.ExecuteEvents.Execute(grid.gameObject, new UnityEngine.EventSystems.PointerEventData(null), UnityEngine.EventSystems.ExecuteEvents.pointerDownHandler);
        Input.mousePosition = new Vector3(100, 200, 0);
        Engine.Step();
        Assert.Same(grid, ui.currentItemGrid);
        // The icon is expected at the pointer with 0.3 added to y. The vectors are compared as
        // strings, so only the formatted digits have to match.
        Assert.Equal(new Vector3(100, 200.3f, 0).ToString(), grid.GetIcon().transform.position.ToString());
    }
}
