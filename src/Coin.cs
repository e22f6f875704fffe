/*
 * Prop that runs the base click handling and then adds a coin to the assigned scene.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Coin : Prop
{
    public Scene scene;

    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        scene.AddCoin();
    }
}
