/*
 * Tip panel for the current level. At start it hides buttons whose tip is empty, and it reveals a
 * tip only after a rewarded ad. OpenTip stores the requested index in tipNum, which the ad
 * callback ShowTip later reads.
 */
using UnityEngine;

public class GetTipPanel : MonoBehaviour
{
    public GameObject tipContent;
    /// <summary>
    /// 激活的提示按钮
    /// </summary>
    public GameObject[] ShowItem;
    /// <summary>
    /// 隐藏的提示按钮
    /// </summary>
    public GameObject[] hideItem;

    int level;
    int tipNum;
    /// <summary>
    /// 隐藏提示按钮（提示为空时）
    /// </summary>
    public  void Start()
    {
        level = PlayerPrefs.GetInt("CurrentLevel", 1);
        // Checks tips 0 to 2, so hideItem needs three entries. Level defaults to 1 when
        // CurrentLevel is unset.
        for(int i = 0; i < 3; i++)
        {
            if(string.IsNullOrEmpty(GameManager.Instance.GetTip(level, i)))
            {
                hideItem[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 展示广告，获得特定提示
    /// </summary>
    public void OpenTip(int num)
    {
        tipNum = num;
        GameManager.Instance.ShowAdsVedio(ShowTip);
    }

    /// <summary>
    /// 获得提示
    /// </summary>
    public void ShowTip()
    {
        hideItem[tipNum].SetActive(false);
        ShowItem[tipNum].GetComponent<TipCOntent>().ChangeText(GameManager.Instance.GetTip(level, tipNum));
        ShowItem[tipNum].SetActive(true);
    }

}
