/*
 * Drop target for the rope and a helper figure, plus a tap handler on the player. Dropping "草绳"
 * places the rope, and "文弱男" is accepted only once the rope is visible. Taps go from
 * OnPointerClick to ClickPlayerAction, which reads those two visibility states to pick the ending.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class RopeArea : DragEvent, IPointerClickHandler
{
    public GameObject weakMen;

    public GameObject player;

    public GameObject playerUp;

    public GameObject playerDown;

    public GameObject rope;


    public Transform startPosition;
    public Transform endPosition1;
    public Transform endPosition2;

    public Sprite sprite;


    public override void PlayAction()
    {
        if(UIGameManager.Instance.currentItemGrid.GetItem().name=="草绳")
        {
            base.PlayAction();
            rope.SetActive(true);
            return;
        }

        // Dropping "文弱男" before the rope is placed does nothing, and base.PlayAction is not
        // called.
        if(UIGameManager.Instance.currentItemGrid.GetItem().name=="文弱男")
        {
            if (rope.activeSelf)
            {
                base.PlayAction();
                weakMen.SetActive(true);
                return;
            }
        }
    }

    /// <summary>
    /// Taps do nothing until the rope is placed, or once the game has stopped. Without the weak
    /// man, the player slides down for 2s and back for 1s, then fails. With him, the player climbs
    /// and succeeds.
    /// </summary>
    public void ClickPlayerAction()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if(rope.activeSelf)
        {
            if(!weakMen.activeSelf)
            {
                // Clearing isGameStart before either tween makes every later tap return at the
                // top.
                UIGameManager.Instance.isGameStart = false;
                player.SetActive(false);
                playerDown.SetActive(true);
                // The tweens are chained: 2 s down to endPosition1, then 1 s back to
                // startPosition. The failure fires only when the second finishes, about 3 s after
                // the tap.
                playerDown.transform.DOMove(endPosition1.position, 2).OnComplete(()=>
                {
                    playerDown.transform.DOMove(startPosition.position, 1).OnComplete(()=>
                    {
                        UIGameManager.Instance.ChangeIsNew("失败之男主救护车");
                        UIGameManager.Instance.GameOver(sprite);
                    });

                });
    
                return;
            }

            if(weakMen.activeSelf)
            {
                UIGameManager.Instance.isGameStart = false;
                player.SetActive(false);
                playerUp.SetActive(true);
                playerUp.transform.DOMove(endPosition2.position, 2).OnComplete(()=>
                {
                    UIGameManager.Instance.GameCompelete();
                });
                return;
            }

        }
    }

    /// <summary>
    /// Unity's event system calls this on a pointer click. It forwards to ClickPlayerAction, which
    /// is public and can also be called directly.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        ClickPlayerAction();
    }
}
