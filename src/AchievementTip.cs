/*
 * Reveals an achievement's condition text only after a rewarded ad finishes. The button starts the
 * ad, and the ad callback swaps the button for the text. Each enable resets it to button-only.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AchievementTip : MonoBehaviour
{
    public GameObject getTipBtn;
    public Text text;

    void Start()
    {
        getTipBtn.GetComponent<Button>().onClick.AddListener(ShowVedio);
    }
    private void OnEnable()
    {
        getTipBtn.SetActive(true);
        text.gameObject.SetActive(false);
    }
    public void ChangeText(int id)
    {
        // id is one-based, so id 1 reads the first achievement group entry.
        text.text = AchievementManager.Instance._AchievementGrounp.achievementGrounps[id - 1].condition;
    }
    void ShowVedio()
    {
        GameManager.Instance.ShowAdsVedio(ShowText);
    }
     void ShowText()
    {
        getTipBtn.SetActive(false);
        text.gameObject.SetActive(true);
    }
}
