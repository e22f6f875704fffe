/*
 * Drop target on the female teacher with two outcomes, chosen by item name. "杂志" ends in GameOver
 * with sprite. "纸花" hides this area through CloseImage and ends in GameCompelete. Any other item
 * does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WomenTeacherArea : DragEvent
{
    public GameObject womenTeacher;

    public GameObject womenTeacherTurn;

    public GameObject player;

    public GameObject playerTakeBook;

    public GameObject other;

    public Sprite sprite;

    public override void PlayAction()
    {
        print(UIGameManager.Instance.currentItemGrid.name);
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "杂志")
        {
            // Input is switched off before the shared drop handling in both branches.
            UIGameManager.Instance.isGameStart = false;
            base.PlayAction();
            womenTeacher.SetActive(false);
            player.SetActive(false);
            playerTakeBook.SetActive(true);
            womenTeacherTurn.SetActive(true);
            UIGameManager.Instance.ChangeIsNew("失败之女老师恶魔");
            UIGameManager.Instance.GameOver(sprite);
        }
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "纸花")
        {
            UIGameManager.Instance.isGameStart = false;
            base.PlayAction();
            // CloseImage receives this object's CanvasGroup, so that component must be on the
            // area.
            UIGameManager.Instance.CloseImage(GetComponent<CanvasGroup>());
            womenTeacherTurn.SetActive(true);
            other.SetActive(true);
            UIGameManager.Instance.GameCompelete();
        }
    }
}
