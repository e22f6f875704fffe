/*
 * Counts drops of "硬币". The second one reveals meat and sets noMeat, after which further coins are
 * ignored.
 */
using UnityEngine;

public class ShopMeat : DragEvent
{
    bool noMeat = false;

    /// <summary>
    /// With a starting value of 0, meat appears on exactly the second coin.
    /// </summary>
    public int coinCount;

    public GameObject meat;

    public override void PlayAction()
    {
        if(UIGameManager.Instance.currentItemGrid.GetItem().name=="硬币"&&!noMeat)
        {
            base.PlayAction();
            coinCount++;
            if (coinCount==2)
            {
                meat.SetActive(true);
                noMeat = true;
            }
        }
    }
}
