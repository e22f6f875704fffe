using System;
using UnityEngine;

/// <summary>
/// 成就图鉴数据：CN CT EN JP KR 五组
/// </summary>
public class ItemDataAll : ScriptableObject
{
    public ItemGrounp[] itemDataAll;
}

/// <summary>
/// Each group is a ScriptableObject of its own, so each is a separate asset.
/// </summary>
public class ItemGrounp : ScriptableObject
{
    public ItemData[] itemGrounp;
}

[Serializable]
public class ItemData
{
    public int id;
    public string name;                 //成就名（记录用，各语言相同）
    public string describe;
    public Sprite littleSprite;
    public Sprite bigSprite;
}
