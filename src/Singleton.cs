/*
 * Every Awake overwrites Instance, so the last object to wake is the one returned.
 */
using UnityEngine;

/// <summary>
/// 单例基类：Awake时把自己设为实例
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    public static T Instance { get; private set; }

    protected virtual void Awake()
    {
        Instance = (T)this;
    }
}
