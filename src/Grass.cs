/*
 * Accepts only the item named "钳子". It reveals rope and hides this object, so a second drop cannot
 * reach it.
 */
using UnityEngine;

public class Grass : DragEvent
{
    public GameObject rope;

    public override void PlayAction()
    {
        if(UIGameManager.Instance.currentItemGrid.GetItem().name=="钳子")
        {
            base.PlayAction();
            rope.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
