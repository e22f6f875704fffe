/*
 * Language singleton: Awake runs Init, which chooses a text asset with GetLanguage and loads its
 * lines into dic as key=value pairs, and GetValue then looks keys up. The saved Language code wins
 * over the system language, and index 2 is the fallback for unlisted system languages.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 本地语言包
/// </summary>
public class LocalizationManager : Singleton<LocalizationManager>
{
    [SerializeField] public LanguageData languageData;
    private TextAsset language;
    public Dictionary<string, string> dic = new Dictionary<string, string>();
    protected override void Awake()
    {
        base.Awake();
        Init();
    }
    /// <summary>
    /// 获取本地语言包
    /// </summary>
    public void GetLanguage()
    {
        // A saved code other than these five matches no case and leaves language as it was.
        if (PlayerPrefs.HasKey("Language"))
        {
            switch(PlayerPrefs.GetString("Language"))
            {
                case "CN":
                    language = languageData.textAssets[0];
                    break;
                case "CT":
                    language = languageData.textAssets[1];
                    break;
                case "EN":
                    language = languageData.textAssets[2];
                    break;
                case "JP":
                    language = languageData.textAssets[3];
                    break;
                case "KR":
                    language = languageData.textAssets[4];
                    break;
                default:
                    break;
            }
        }
        else
        {
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                language = languageData.textAssets[0];
            }
            else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                language = languageData.textAssets[1];
            }
            else if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                language = languageData.textAssets[3];
            }
            else if(Application.systemLanguage == SystemLanguage.Korean)
            {
                language = languageData.textAssets[4];
            }
            else
            {
                language = languageData.textAssets[2];
            }
        }
        
    }
    /// <summary>
    /// 初始化 把语言包信息存到dictionary中
    /// </summary>
    public void Init()
    {
        GetLanguage();
        dic.Clear();
        // Lines are split only on '\n', so a file with CRLF endings leaves '\r' at the end of each
        // value.
        string[] txt = language.text.Split('\n');
        foreach (var item in txt)
        {
            if (item != null)
            {
                // Splitting on every '=' keeps only the text up to the second '=': a=b=c stores a
                // with value b. Lines with no '=' are skipped.
                string[] data = item.Split('=');
                if (data.Length < 2)
                    continue;
                // Dictionary.Add throws on a repeated key, so each key may appear only once per
                // file.
                dic.Add(data[0], data[1]);
            }
        }
    }
    /// <summary>
    /// 依据key获得对应的value
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetValue(string key)
    {
        // Missing keys give null instead of throwing.
        if (!dic.ContainsKey(key))
        {
            return null;
        }
        string value = null;
        dic.TryGetValue(key, out value);
        return value;
    }
}
