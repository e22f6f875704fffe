/*
 * One slot of a nine-per-page item grid. Its slot number comes from its object name and, with the
 * current page, selects the item to show. Owned items enable the button, which opens the big
 * image; others show a question mark.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemIcon : MonoBehaviour
{
    public Image image;
    public GameObject question;
    [HideInInspector]
    int currentItemId;//图标索引值

    int startId;

    Button btn;

    public ItemPanel itemPanel;

    void Start()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(Show);
        ChangeAchievement();
    }

    public void ChangeAchievement()
    {
        if (startId == 0)
        {
            // Replacing Item with a space and parsing turns Item3 into 3. This runs once, since
            // startId then stays nonzero.
            startId = int.Parse(gameObject.name.Replace("Item", " "));
        }
        // Slot 5 on page 2 gives 5 + 9 = 14. From 29 up, ids shift by one, so 29 is never shown:
        // slot 2 on page 4 gives 30.
        currentItemId = startId + (ItemManager.Instance.currentPage - 1) * 9;
        if (currentItemId >= 29)
        {
            currentItemId = currentItemId + 1;
        }
        

        // Past the last item, the icon keeps its previous sprite and button state; ItemContent
        // hides such icons.
        if (currentItemId > ItemManager.Instance._itemGrounp.itemGrounp.Length)
        {
            return;
        }
        image.sprite = ItemManager.Instance.GetLittleItem(currentItemId);
        if (ItemManager.Instance.ContainsAchievement(ItemManager.Instance.GetItemId(currentItemId)))
        {
            OpenItem();
        }
        else
        {
            CloseItem();
        }
    }

    public void CloseItem()
    {
        btn = GetComponent<Button>();
        btn.enabled = false;
        question.SetActive(true);
    }

    public void OpenItem()
    {
        btn = GetComponent<Button>();
        btn.enabled = true;
        question.SetActive(false);
    }

    public int GetItemId()
    {
        return startId + (ItemManager.Instance.currentPage - 1) * 9;
    }

    public void Show()
    {
        itemPanel.ShowBigImage(currentItemId);
    }
}
