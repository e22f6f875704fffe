/*
 * Language buttons: each stores a code under the Language PlayerPrefs key, resets GameManager and
 * reloads the Init scene so the game restarts under the new setting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeLanguage : MonoBehaviour
{
    public void ChangeChinese()
    {
        // The preference is written before Reset and the scene load, so the reload already sees
        // the new code.
        PlayerPrefs.SetString("Language", "CN");

        GameManager.Instance.Reset();

        SceneManager.LoadScene("Init");
    }
    public void ChangeChineseT()
    {
        PlayerPrefs.SetString("Language", "CT");

        GameManager.Instance.Reset();

        SceneManager.LoadScene("Init");
    }
    public void ChangeEnglish()
    {
        PlayerPrefs.SetString("Language", "EN");

        GameManager.Instance.Reset();

        SceneManager.LoadScene("Init");
    }
    public void ChangeJapanese()
    {
        PlayerPrefs.SetString("Language", "JP");

        GameManager.Instance.Reset();

        SceneManager.LoadScene("Init");
    }
    public void ChangeKorean()
    {
        PlayerPrefs.SetString("Language", "KR");

        GameManager.Instance.Reset();

        SceneManager.LoadScene("Init");
    }
}
