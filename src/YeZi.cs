/*
 * Accepts only "扫把". It plays the SaoZhouKuCao effect, reveals shuDui and hides this object, so
 * the drop works once.
 */
using UnityEngine;

public class YeZi : DragEvent
{
    public GameObject shuDui;

    public override void PlayAction()
    {
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "扫把")
        {
            SoundManager.Instance.PlayEffect(SoundType.SaoZhouKuCao);
            base.PlayAction();
            shuDui.SetActive(true);
            gameObject.SetActive(false);
            return;
        }
    }
}
