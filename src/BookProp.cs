/*
 * Adds no members, so BookProp behaves exactly as its base class Prop.
 */
using UnityEngine;

public class BookProp : Prop
{
}
