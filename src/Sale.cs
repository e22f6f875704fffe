/*
 * While play is on, clicking the supermarket prop either ends the game or adds its Prop component
 * to ItemPack, hiding MostPeople when PutIn reports success.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 超市 使用物体：人民币
/// </summary>
public class Sale : MonoBehaviour
{
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;
        // Either egg NPC in sight catches the player; with neither, the prop goes into the pack.
        if (UIGameManager.Instance.GetObj("EggNPCHave").activeSelf || UIGameManager.Instance.GetObj("EggNPC").activeSelf)
        {
            
            if (UIGameManager.Instance.GetObj("EggNPCHave").activeSelf)
            {
                UIGameManager.Instance.isGameStart = false;
                UIGameManager.Instance.CloseObj("EggNPCHave");
                UIGameManager.Instance.OpenObj("EggNPCHaveFind");
                UIGameManager.Instance.GameOver();
            }
            // Checked separately rather than as else, so with both NPCs showing each is swapped
            // and GameOver is called twice.
            if (UIGameManager.Instance.GetObj("EggNPC").activeSelf)
            {
                UIGameManager.Instance.isGameStart = false;
                UIGameManager.Instance.CloseObj("EggNPC");
                UIGameManager.Instance.OpenObj("EggNPCFind");
                UIGameManager.Instance.GameOver();
            }
        }
        else if (ItemPack.Instance.PutIn(GetComponent<Prop>()))
        {
            // A refused PutIn leaves MostPeople showing.
            UIGameManager.Instance.CloseObj("MostPeople");
        }
    }
}
