/*
 * When the selected item is named 钳子, runs the base drag action and puts the assigned prop into
 * the item pack.
 */
using UnityEngine;

public class Cactus : DragEvent
{
    public Prop prop;

    public override void PlayAction()
    {
        if(UIGameManager.Instance.currentItemGrid.GetItem().name == "钳子")
        {
            base.PlayAction();
            ItemPack.Instance.PutIn(prop);
        }
    }
}
