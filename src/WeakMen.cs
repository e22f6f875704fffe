/*
 * A clickable prop: a click runs the base Prop handling, puts this prop into ItemPack, shows
 * weakMen and player, hides playerTurn, and closes the canvas image.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class WeakMen : Prop
{
    public GameObject weakMen;
    public GameObject player;
    public GameObject playerTurn;
    /// <summary>
    /// 点击
    /// </summary>
    /// <param name="eventData"></param>
    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        ItemPack.Instance.PutIn(this);
        weakMen.SetActive(true);
        playerTurn.SetActive(false);
        player.SetActive(true);
        UIGameManager.Instance.CloseImage(canvas);
    }
}
