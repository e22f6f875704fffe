/*
 * Accepts only the item named 杂志 dropped on the ground; it then plays a sound, runs the base drop
 * action, stops play, shows the book object and calls GameOver with the assigned sprite.
 */
using UnityEngine;

public class Ground : DragEvent
{
    public GameObject book;
    public GameObject women;
    public GameObject womenTurn;

    public Sprite sprite;
    public override void PlayAction()
    {
        if(UIGameManager.Instance.currentItemGrid.GetItem().name == "杂志")
        {
            SoundManager.Instance.PlayEffect(SoundType.ZaZhi);
            base.PlayAction();
            UIGameManager.Instance.isGameStart = false;
            book.SetActive(true);
            UIGameManager.Instance.ChangeIsNew("失败之女老师恶魔");
            UIGameManager.Instance.GameOver(sprite);
        }
    }
}
