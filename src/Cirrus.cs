/*
 * Each Action call tweens cirrus for one second to the next waypoint, ignoring calls while a move
 * runs; once cirrus sits on the last waypoint, a call hides it and shows every showItem object.
 */
using DG.Tweening;
using UnityEngine;

public class Cirrus : MonoBehaviour
{
    public GameObject cirrus;
    public GameObject[] showItem;
    public Transform[] position;
    private int num=0;
    private bool isClick = true;
	
    public void Action()
    {
        if (!isClick) return;
        if (cirrus.transform.position == position[position.Length - 1].position)
        {
            cirrus.SetActive(false);
            foreach (var mItem in showItem)
            {
                mItem.SetActive(true);
            }
        }
        else
        {
            isClick = false;
            cirrus.transform.DOMove(position[num].position, 1f).OnComplete(() =>
            {
                isClick = true;
                // The index advances only once the tween completes, so the next call targets the
                // following waypoint.
                ++num;
            });
        }
    }
}
