/*
 * Prop that runs the base click handling, then destroys itself only when its type is 金币.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DestoryProp : Prop
{
    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        if(propType == PropType.金币)
        {
            Destroy(gameObject);
        }
    }
}
