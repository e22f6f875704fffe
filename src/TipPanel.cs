/*
 * Shows the sprite of a picked-up item in the panel's image.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 获得道具的提示面板
/// </summary>
public class TipPanel : MonoBehaviour
{
    public Image itemImage;

    public void ChangeItemImage(Sprite sprite)
    {
        itemImage.sprite = sprite;
    }
}
