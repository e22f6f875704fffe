/*
 * Refreshes a page of item icons. Each icon recomputes its item first; icons whose id is past the
 * item group length are then hidden, and the rest are shown again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemContent : MonoBehaviour
{
    public ItemIcon[] achevementIcons;

    public void ChanggeIcon()
    {
        foreach (var icon in achevementIcons)
        {
            icon.ChangeAchievement();

            // GetItemId omits the +1 that ChangeAchievement applies from 29 up. For example, slot
            // 3 on page 4 is checked as 30 here but shows item 31.
            if (icon.GetItemId() > ItemManager.Instance._itemGrounp.itemGrounp.Length)
            {
                icon.gameObject.SetActive(false);
            }
            else if (!icon.gameObject.activeSelf)
            {
                icon.gameObject.SetActive(true);
            }
        }
    }

}
