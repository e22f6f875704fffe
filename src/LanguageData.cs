using UnityEngine;

/// <summary>
/// 语言包：CN CT EN JP KR，每行 key=value
/// </summary>
public class LanguageData : ScriptableObject
{
    public TextAsset[] textAssets;
}
