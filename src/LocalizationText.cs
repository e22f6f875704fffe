/*
 * On Awake, fills the sibling Text with the localized value for key, which is null when the key is
 * absent.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 本地化组件
/// </summary>
public class LocalizationText : MonoBehaviour
{
    public string key = "";
    private void Awake()
    {
        //依据key获得本地value，显示当前语言
        GetComponent<Text>().text = LocalizationManager.Instance.GetValue(key);
    }
    
}
