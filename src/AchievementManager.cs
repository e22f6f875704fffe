/*
 * Achievement conditions sit in a ScriptableObject array. The singleton manager counts an
 * achievement as earned when PlayerPrefs holds a key with its name; the stored value is never
 * read.
 */
using System;
using UnityEngine;

/// <summary>
/// 成就条件表（按图鉴Id顺序）
/// </summary>
public class AchievementGrounp : ScriptableObject
{
    public AchievementData[] achievementGrounps;
}

[Serializable]
public class AchievementData
{
    public string condition;            //解锁条件
}

/// <summary>
/// 成就记录：获得的成就以名字存在PlayerPrefs中
/// </summary>
public class AchievementManager : Singleton<AchievementManager>
{
    public AchievementGrounp _AchievementGrounp;

    public bool ContainsAchievement(string name)
    {
        return PlayerPrefs.HasKey(name);
    }
}
