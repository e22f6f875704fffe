using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the game as the start does, and delivers the player's input.</summary>
public static class H
{
    static readonly PointerEventData pointer = new PointerEventData(null);

    /// <summary>A clean engine and PlayerPrefs with the given keys, then the first scene and the game screen.</summary>
    public static UIGameManager Game(params (string key, object value)[] prefs)
    {
        Engine.Reset();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.json");
        PlayerPrefs.DeleteAll();
        foreach (var p in prefs)
        {
            if (p.value is int i) PlayerPrefs.SetInt(p.key, i); else PlayerPrefs.SetString(p.key, (string)p.value);
        }
        Scenes.Register();
        SceneManager.LoadScene("Init");
        Engine.Step();
        SceneManager.LoadScene("Game");
        Engine.Step();
        return UIGameManager.Instance;
    }

    /// <summary>A named object in the level panel, listed in its Scene's objects (GetObj finds it).</summary>
    public static GameObject Obj(string name, bool active = true, float x = 0, float y = 0)
    {
        Scene scene = UIGameManager.Instance.scene;
        GameObject go = Scenes.Make(name, scene.transform, active, x, y);
        scene.gameObjects = scene.gameObjects.Append(go).ToArray();
        return go;
    }

    public static T Add<T>(string name, bool active = true) where T : Component, new()
    {
        return Obj(name, active).AddComponent<T>();
    }

    public static void Tap(GameObject go)
    {
        ExecuteEvents.Execute(go, pointer, ExecuteEvents.pointerClickHandler);
    }

    /// <summary>Puts a named item into the pack and returns its slot.</summary>
    public static ItemGrid Give(string item)
    {
        Prop prop = Scenes.Make(item, null).AddComponent<Prop>();
        prop.itemSprite = Scenes.Art(item);
        Assert.True(ItemPack.Instance.PutIn(prop));
        return ItemPack.Instance.itemGrids.Last(g => g.HaveItem());
    }

    /// <summary>Presses the slot, moves over the target, lets go there.</summary>
    public static void Drop(ItemGrid grid, GameObject target)
    {
        ExecuteEvents.Execute(grid.gameObject, pointer, ExecuteEvents.pointerDownHandler);
        Input.mousePosition = target.transform.position;
        Engine.Step();
        ExecuteEvents.Execute(target, pointer, ExecuteEvents.pointerEnterHandler);
        ExecuteEvents.Execute(grid.gameObject, pointer, ExecuteEvents.pointerUpHandler);
        ExecuteEvents.Execute(target, pointer, ExecuteEvents.pointerExitHandler);
    }

    public static string[] Pack()
    {
        return ItemPack.Instance.itemGrids.Where(g => g.HaveItem()).Select(g => g.GetItem().name).ToArray();
    }
}
