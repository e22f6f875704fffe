/*
 * Achievement browser that pages with two content panels: one sits centred at (0,100) while the
 * other waits off-screen, and each turn slides the visible one out and the other in over 0.3
 * seconds, flipping isContent1. The page number lives in ItemManager.currentPage, bounded by
 * maxPage; the buttons hide at either end, and both panels refresh their icons after every turn.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 成就面板处理
/// </summary>
public class ItemPanel : MonoBehaviour
{
    private bool isContent1 = true;
    [SerializeField] public Transform content1;
    [SerializeField] public Transform content2;
    /// <summary>
    /// Off-screen slots at x = ±1080 keep y at 100, the height of the centred position, so panels
    /// only move sideways.
    /// </summary>
    private Vector3 endPosition = new Vector3(-1080, 100, 0);
    private Vector3 startPosition = new Vector3(1080, 100, 0);
    [SerializeField] public GameObject lastBtn;
    [SerializeField] public GameObject nextBtn;

    [SerializeField] public Image imgae;
    [SerializeField] public Text showText;

    private bool isClick;
    [SerializeField] public Text text;

    private int ItemId;

    [SerializeField] public Text ItemNum;
    // Start is called before the first frame update
    public void Start()
    {
        // Content1 starts centred and content2 waits on the right, matching isContent1 = true.
        content1.localPosition = new Vector3(0,100,0);
        content2.localPosition = startPosition;
        ChangePage();
        lastBtn.SetActive(false);
    }

    /// <summary>
    /// 显示成就页
    /// </summary>
    public void OnEnable()
    {
        // Reopening the panel goes back to page 1 with its page text and buttons, as Start leaves
        // them; the page positions are left as they were.
        ItemManager.Instance.currentPage = 1;
        ChangeLevel();
        ChangePage();
        lastBtn.SetActive(false);
        nextBtn.SetActive(true);
        // Shows owned over total, e.g. 4/18, from ItemManager's last UpdateDta; this panel does
        // not refresh that count itself.
        ItemNum.text = ItemManager.Instance.itemNum + "/" + ItemManager.Instance.itemNumAll;
    }
    /// <summary>
    /// 下一页
    /// </summary>
    public void OnNext()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        ItemManager.Instance.currentPage += 1;
        // Moving forward from page 1 always lands on page 2 or more, so the back button is shown.
        if(ItemManager.Instance.currentPage > 1)
        {
            lastBtn.gameObject.SetActive(true);
        }
        // Hiding the button on reaching maxPage is what stops the page from going past it.
        if (ItemManager.Instance.currentPage == ItemManager.Instance.maxPage)
        {
            nextBtn.gameObject.SetActive(false);
        }
        if (isContent1)
        {
            isClick = false;
            // The incoming panel is first snapped to the right edge so it slides in from the right
            // while the other leaves to the left.
            content2.localPosition = startPosition;
            content1.DOLocalMove(endPosition, 0.3f).OnComplete(()=> { isClick = true; }) ;
            content2.DOLocalMove(new Vector3(0, 100, 0), 0.3f).OnComplete(() => { isClick = true; });
            isContent1 = false;
        }
        else
        {
            isClick = false;
            content1.localPosition = startPosition;
            content2.DOLocalMove(endPosition, 0.3f);
            content1.DOLocalMove(new Vector3(0, 100, 0), 0.3f).OnComplete(() => { isClick = true; });
            isContent1 = true;
        }
        ChangeLevel();
        ChangePage();
    }
    
    /// <summary>
    /// 上一页
    /// </summary>
    public void OnLast()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        ItemManager.Instance.currentPage -= 1;
        if (ItemManager.Instance.currentPage == 1)
        {
            lastBtn.gameObject.SetActive(false);
        }
        // Any page below maxPage brings the forward button back if it was hidden.
        if(ItemManager.Instance.currentPage < ItemManager.Instance.maxPage)
        {
            if(nextBtn.gameObject.activeSelf == false)
            nextBtn.gameObject.SetActive(true);
        }
        if (isContent1)
        {
            isClick = false;
            // Going back mirrors OnNext: the incoming panel starts at the left edge and the
            // outgoing one leaves to the right.
            content2.localPosition = endPosition;
            content1.DOLocalMove(startPosition, 0.3f).OnComplete(() => { isClick = true; });
            content2.DOLocalMove(new Vector3(0, 100, 0), 0.3f).OnComplete(() =>
            {
                isClick = true; 
            });
            isContent1 = false;
        }
        else
        {
            isClick = false;
            content1.localPosition = endPosition;
            content2.DOLocalMove(startPosition, 0.3f);
            content1.DOLocalMove(new Vector3(0, 100, 0), 0.3f).OnComplete(() => { isClick = true; });
            isContent1 = true;
        }
        ChangeLevel();
        ChangePage();
    }

    /// <summary>
    /// 切换成就页等级
    /// </summary>
    public void ChangeLevel()
    {
        // Both panels are refreshed, including the one now off-screen.
        content1.GetComponent<ItemContent>().ChanggeIcon();
        content2.GetComponent<ItemContent>().ChanggeIcon();
    }
    /// <summary>
    /// 切换成就页码
    /// </summary>
    public void ChangePage()
    {
        text.text = ItemManager.Instance.currentPage + "/" + ItemManager.Instance.maxPage;
    }

    public void ShowBigImage(int id)
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        imgae.sprite = ItemManager.Instance.GetBigAchievement(id);
        // The large sprite comes from ItemManager's first group, while the text comes from the
        // current-language group at id - 1.
        showText.text = ItemManager.Instance._itemGrounp.itemGrounp[id-1].describe;
    }
}
