/*
 * Losing sequence for the item named 肌肉男的衣服. Play stops, the item is removed, the Prop's canvas is
 * closed and topPlayer is shown. Two seconds later the teacher appears at the open door, and one
 * second after that is replaced by techerDiscovery before GameOver.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TopArea : Prop
{
    public GameObject topPlayer;
    public GameObject openDoor;
    public GameObject teacher;
    public GameObject techerDiscovery;
    public override void PlayAction()
    {
        base.PlayAction();
        if(UIGameManager.Instance.currentItemGrid.GetItem().name == "肌肉男的衣服")
        {
            UIGameManager.Instance.isGameStart = false;
            UIGameManager.Instance.currentItemGrid.TakeAway();
            UIGameManager.Instance.CloseImage(canvas);
            topPlayer.SetActive(true);
            StartCoroutine(Delety());
        }
    }
    IEnumerator Delety()
    {
        yield return new WaitForSeconds(2f);
        teacher.SetActive(true);
        openDoor.SetActive(true);
        yield return new WaitForSeconds(1f);
        teacher.SetActive(false);
        techerDiscovery.SetActive(true);
        UIGameManager.Instance.GameOver();
    }
}
