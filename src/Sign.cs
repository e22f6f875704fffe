/*
 * Prop subtype for the sign, with no members of its own.
 */
using UnityEngine;

public class Sign : Prop
{
    
}
