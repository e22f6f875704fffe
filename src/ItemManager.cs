/*
 * Achievement store kept as a singleton: Awake calls Init, which picks the per-language group
 * through LoadLanguage, derives the page count and total, and fills haveAhieventment from
 * PlayerPrefs. Ids are 1-based and index the group at id - 1, while both sprites are always taken
 * from the first group, so text follows the language but pictures do not.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 成就系统管理器
/// </summary>
public class ItemManager : Singleton<ItemManager>
{
    [SerializeField] public ItemDataAll itemDataAll;
    [HideInInspector] public ItemGrounp _itemGrounp;

    [HideInInspector] public List<int> haveAhieventment = new List<int>();

    public int maxPage;
    public int currentPage = 1;

    public int itemNum;
    public int itemNumAll;
    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    /// <summary>
    /// 初始化获取所有的成就
    /// </summary>
    public void Init()
    {
        LoadLanguage();
        currentPage = 1;
        // Nine achievements per page over Length - 1 entries: with 19 entries, 18 / 9 + 1 = 3
        // pages; with 18 entries, 17 / 9 + 1 = 2; with 1 entry the result is still 1.
        maxPage = (_itemGrounp.itemGrounp.Length- 1) / 9 + 1;
        // The total reported beside the owned count is one less than the array length.
        itemNumAll = _itemGrounp.itemGrounp.Length - 1;
        UpdateDta();
    }
    /// <summary>
    /// 更新成就
    /// </summary>
    public void UpdateDta()
    {
        // Rebuilt from scratch on each call, so repeated calls never duplicate ids or inflate
        // itemNum.
        haveAhieventment.Clear();       
        itemNum = 0;
        // Ownership is the PlayerPrefs key that UIGameManager records under the achievement's name.
        // Only the key's presence counts, never its value.
        foreach (var item in _itemGrounp.itemGrounp)
        {
            if (PlayerPrefs.HasKey(item.name))
            {
                haveAhieventment.Add(item.id);
                itemNum++;
            }
        }
    }
    /// <summary>
    /// 加载语言表
    /// </summary>
    public void LoadLanguage()
    {
        // A saved choice overrides the system language; a saved code other than these five matches
        // no case and leaves _itemGrounp unchanged.
        if (PlayerPrefs.HasKey("Language"))
        {
            switch (PlayerPrefs.GetString("Language"))
            {
                case "CN":
                    _itemGrounp = itemDataAll.itemDataAll[0];
                    break;
                case "CT":
                    _itemGrounp = itemDataAll.itemDataAll[1];
                    break;
                case "EN":
                    _itemGrounp = itemDataAll.itemDataAll[2];
                    break;
                case "JP":
                    _itemGrounp = itemDataAll.itemDataAll[3];
                    break;
                case "KR":
                    _itemGrounp = itemDataAll.itemDataAll[4];
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Without a saved choice the system language picks the group; plain Chinese counts as
            // simplified, and anything unlisted falls back to index 2, the EN slot.
            if (Application.systemLanguage == SystemLanguage.Chinese||Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                _itemGrounp = itemDataAll.itemDataAll[0];
            }
            else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                _itemGrounp = itemDataAll.itemDataAll[1];
            }
            else if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                _itemGrounp = itemDataAll.itemDataAll[3];
            }
            else if (Application.systemLanguage == SystemLanguage.Korean)
            {
                _itemGrounp = itemDataAll.itemDataAll[4];
            }
            else
            {
                _itemGrounp = itemDataAll.itemDataAll[2];
            }
        }
        
    }
    /// <summary>
    /// 是否获取该成就
    /// </summary>
    /// <param name="id">成就ID</param>
    /// <returns>true:有 false:无</returns>
    public bool ContainsAchievement(int id)
    {
        // Rereads PlayerPrefs on every call, so an achievement saved since the last check is
        // found.
        UpdateDta();
        foreach (int item in haveAhieventment)
        {
            if (item == id)
                return true;
        }
        return false;
    }
    /// <summary>
    /// 获取成就描述
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetItemDescribe(int id)
    {
        // Ids start at 1: id 1 reads element 0, and id 0 or an id above the length throws.
        return _itemGrounp.itemGrounp[id - 1].describe;
    }
    /// <summary>
    /// 获取成就Id
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetItemId(int id)
    {
        return _itemGrounp.itemGrounp[id - 1].id;
    }

    public Sprite GetLittleItem(int id)
    {
        // Always reads group 0, whatever language is loaded.
        return itemDataAll.itemDataAll[0].itemGrounp[id - 1].littleSprite;
    }
    public Sprite GetBigAchievement(int id)
    {
        return itemDataAll.itemDataAll[0].itemGrounp[id - 1].bigSprite;
    }
}
