/*
 * Overrides the click so the test paper can be collected only while womenTeacherSit is inactive; a
 * click then shows its tip, stores it in the pack and hides it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TestPaper : Prop
{
    public GameObject womenTeacherSit;
    public override void OnPointerClick(PointerEventData eventData)
    {
        if (!womenTeacherSit.activeSelf)
        {
            UIGameManager.Instance.OpenTipPanel(itemSprite);
            ItemPack.Instance.PutIn(this);
            gameObject.SetActive(false);
        }
    }
}
