// The start: loads the first scene and the game screen at the saved level, then plays level 1 the
// way a player would (taps and drags delivered with ExecuteEvents) on the engine stand-in's loop.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// A single event object is reused for every tap and every drag.
    /// </summary>
    static readonly PointerEventData pointer = new PointerEventData(null);

    public static void Main()
    {
        Console.WriteLine("PlayerPrefs: " + PlayerPrefs.path);
        Scenes.Register();
        SceneManager.LoadScene("Init");
        // A scene load takes effect only on the next engine step, so every LoadScene is followed
        // by Step before its objects exist.
        Engine.Step();
        SceneManager.LoadScene("Game");
        Engine.Step();
        UIGameManager ui = UIGameManager.Instance;
        Screen(ui);
        // If S1 is not the panel shown, the saved level is past 1, and the scripted moves below
        // would not apply.
        if (!ui.gamePanelArray[0].activeSelf)
        {
            Console.WriteLine("Level 1 is played on a first run only; delete the PlayerPrefs file above to start over.");
            return;
        }
        if (ui.TutorialPanel.activeSelf)
        {
            // Lets 12 seconds of engine time pass before the tutorial text is read and its button
            // pressed.
            Engine.Run(12);
            Console.WriteLine("> tutorial: \"" + ui.TutorialPanel.GetComponent<TutorialPanel>().text.text + "\", press its enter button");
            Tap(ui.TutorialPanel.GetComponent<TutorialPanel>().GetGameObject("EnterBtn"));
        }
        Transform level = ui.gamePanelArray[0].transform;
        // Each drag uses grids[0] because the pack fills the lowest empty slot, and each step's
        // item is expected to be there.
        ItemGrid[] grids = ItemPack.Instance.itemGrids;

        Step("tap the scissors", () => Tap(Find(level, "JianDao")));
        Console.WriteLine("  tip panel shows: " + ui.tipPanel.GetComponent<TipPanel>().itemImage.sprite);
        Step("drag the scissors onto the beer", () => Drag(grids[0], Find(level, "Beer")));
        Step("tap the broom", () => Tap(Find(level, "SaoZhou")));
        Step("drag the broom onto the razor", () => Drag(grids[0], Find(level, "Rubsh")));
        Step("give the beer", () => Tap(Find(level, "PoolBeer")));
        // Runs 7 seconds of engine time, then reports which result panel is up, the music played,
        // the achievement keys and the saved level.
        Engine.Run(7);
        Console.WriteLine("  after 7 s: success panel " + On(ui.SuccessPanel) + ", failed panel " + On(ui.FailedPanel)
            + ", music " + string.Join(",", SoundManager.Instance.bgmSource.played));
        Console.WriteLine("  achievements: 成功统一 " + AchievementManager.Instance.ContainsAchievement("成功统一")
            + ", S1Complete " + PlayerPrefs.HasKey("S1Complete") + ", new badge " + On(ui.successIsNew) + "; saved level " + PlayerPrefs.GetInt("CurrentLevel"));
        Console.WriteLine("> press Next on the success panel");
        Tap(Find(ui.SuccessPanel.transform, "Next"));
        // Steps once so that a scene load requested by Next takes effect before the screen is
        // printed.
        Engine.Step();
        Screen(UIGameManager.Instance);
    }

    /// <summary>
    /// Prints the move, runs it, and advances half a second so that tweens and timed code on the
    /// engine loop run. It then lists the items in the pack by sprite name and the active children
    /// of S1; after the scissors are picked up the pack line reads [剪刀].
    /// </summary>
    static void Step(string what, Action action)
    {
        Console.WriteLine("> " + what);
        action();
        Engine.Run(0.5f);
        Transform level = UIGameManager.Instance.gamePanelArray[0].transform;
        Console.WriteLine("  pack: [" + string.Join(", ", ItemPack.Instance.itemGrids.Where(g => g.HaveItem()).Select(g => g.GetItem().name)) + "]");
        Console.WriteLine("  shown: " + string.Join(" ", Enumerable.Range(0, level.childCount).Select(i => level.GetChild(i).gameObject).Where(g => g.activeSelf).Select(g => g.name)));
    }

    static void Screen(UIGameManager ui)
    {
        // FindIndex gives the first active panel, or -1 when none is active.
        int shown = Array.FindIndex(ui.gamePanelArray, p => p.activeSelf);
        Console.WriteLine("Game screen: " + ui.levelText.text + ", panel " + ui.gamePanelArray[shown].name
            + " (" + ui.gamePanelArray[shown].GetComponent<Scene>().levelType + "), arrows left " + On(ui.leftBtn) + " right " + On(ui.rightBtn)
            + ", tutorial " + On(ui.TutorialPanel) + ", music " + SoundManager.Instance.bgmSource.clip);
    }

    static string On(GameObject go)
    {
        return go.activeSelf ? "on" : "off";
    }

    static GameObject Find(Transform parent, string name)
    {
        // Searches only direct children; First throws InvalidOperationException when no child has
        // the name.
        return Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).gameObject).First(g => g.name == name);
    }

    public static void Tap(GameObject go)
    {
        // Delivers only a click. ExecuteEvents skips inactive objects, so tapping a hidden object
        // does nothing.
        ExecuteEvents.Execute(go, pointer, ExecuteEvents.pointerClickHandler);
    }

    /// <summary>Presses a pack slot, moves over the target (or runs the target's own pointer-enter registrar) and lets go there.</summary>
    public static void Drag(ItemGrid grid, GameObject target, Action enter = null)
    {
        // The press makes this slot currentItemGrid only if it holds an item and the game has
        // started; otherwise the release below is ignored.
        ExecuteEvents.Execute(grid.gameObject, pointer, ExecuteEvents.pointerDownHandler);
        // Puts the pointer over the target and steps one frame, so per-frame code sees it there
        // before the drop.
        Input.mousePosition = target.transform.position;
        Engine.Step();
        // Entering normally registers the target's PlayAction as enterAction; a given enter action
        // replaces that for targets that register in their own way.
        if (enter != null) enter(); else ExecuteEvents.Execute(target, pointer, ExecuteEvents.pointerEnterHandler);
        // The release on the slot runs and clears the registered action; the exit comes after, as
        // the pointer leaves only once the item is dropped.
        ExecuteEvents.Execute(grid.gameObject, pointer, ExecuteEvents.pointerUpHandler);
        ExecuteEvents.Execute(target, pointer, ExecuteEvents.pointerExitHandler);
    }
}
