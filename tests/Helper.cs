using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the game as the start does, and delivers the player's input.</summary>
public static class H
{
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

    /// <summary>An empty level with no tutorial, for a puzzle's objects.</summary>
    public static UIGameManager Level(int level = 3)
    {
        return Game(("CurrentLevel", level), ("Tutorial", 1));
    }

    /// <summary>Named objects in the level; a leading '-' makes one start hidden.</summary>
    public static GameObject[] Objs(string names)
    {
        return names.Split(' ').Select(n => Obj(n.TrimStart('-'), !n.StartsWith("-"))).ToArray();
    }

    public static GameObject O(string name)
    {
        return UIGameManager.Instance.GetObj(name);
    }

    /// <summary>
    /// A script on a named object (with an Image and a CanvasGroup) whose empty object, transform,
    /// image, canvas group and sprite fields get objects named after the fields, as the scene
    /// would set them; the fields named in hidden start hidden.
    /// </summary>
    public static T Put<T>(string name, params string[] hidden) where T : Component, new()
    {
        GameObject go = Obj(name, false);
        go.AddComponent<Image>();
        go.AddComponent<CanvasGroup>();
        T c = go.AddComponent<T>();
        Type[] objects = { typeof(GameObject), typeof(Transform), typeof(Image), typeof(CanvasGroup) };
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null))
        {
            if (f.FieldType == typeof(Sprite)) f.SetValue(c, Scenes.Art(f.Name));
            if (!objects.Contains(f.FieldType)) continue;
            GameObject value = Obj(f.Name, !hidden.Contains(f.Name));
            f.SetValue(c, f.FieldType == typeof(GameObject) ? value : f.FieldType == typeof(Transform) ? value.transform
                : f.FieldType == typeof(Image) ? value.AddComponent<Image>() : (object)value.AddComponent<CanvasGroup>());
        }
        go.SetActive(true);
        return c;
    }

    public static void Tap(GameObject go)
    {
        Program.Tap(go);
    }

    /// <summary>A collectable prop in the level whose item has the given name.</summary>
    public static Prop Item(string name, string item)
    {
        Prop prop = Put<Prop>(name);
        prop.itemSprite = Scenes.Art(item);
        return prop;
    }

    /// <summary>Puts a named item into the pack and returns its slot.</summary>
    public static ItemGrid Give(string item)
    {
        Prop prop = Scenes.Make(item, null).AddComponent<Prop>();
        prop.itemSprite = Scenes.Art(item);
        Assert.True(ItemPack.Instance.PutIn(prop));
        return ItemPack.Instance.itemGrids.First(g => g.HaveItem() && g.GetItem() == prop.itemSprite);
    }

    public static void Drop(ItemGrid grid, GameObject target, Action enter = null)
    {
        Program.Drag(grid, target, enter);
    }

    /// <summary>Drops a new item of that name on the target.</summary>
    public static void Use(string item, Component target, Action enter = null)
    {
        Drop(Give(item), target.gameObject, enter);
    }

    public static string[] Pack()
    {
        return ItemPack.Instance.itemGrids.Where(g => g.HaveItem()).Select(g => g.GetItem().name).ToArray();
    }
}
