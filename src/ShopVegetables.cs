/*
 * The first drop of "硬币" reveals vegetables and sets noVegetables, so later coins are ignored. One
 * coin is enough here, where ShopMeat needs two.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopVegetables : DragEvent
{
    public GameObject vegetables;

    private bool noVegetables=false;

    public override void PlayAction()
    {
        if(UIGameManager.Instance.currentItemGrid.GetItem().name=="硬币"&&!noVegetables)
        {
            base.PlayAction();  
            noVegetables = true;
            vegetables.SetActive(true);
        }
    }
}
