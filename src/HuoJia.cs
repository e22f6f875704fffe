/*
 * Component with empty Start and Update that adds no behaviour.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class HuoJia : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
