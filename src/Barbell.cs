/*
 * Takes effect only when the current item is named "剪刀": it reveals PaperFlower and destroys this
 * object, so the drop works once.
 */
using UnityEngine;

public class Barbell : DragEvent
{
    public GameObject PaperFlower;
    public override void PlayAction()
    {
        if(UIGameManager.Instance.currentItemGrid.GetItem().name=="剪刀")
        {
            base.PlayAction();
            PaperFlower.SetActive(true);
            Destroy(gameObject);
        }
    }
}
