/*
 * Prop subtype for the basketball, with no members of its own.
 */
using UnityEngine;

public class BasketballProp : Prop
{
    
}
