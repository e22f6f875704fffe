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
        // Both conditions test the same object, so the second inner branch can run only if the
        // first left it active.
        if (UIGameManager.Instance.GetObj("EggNPCHave").activeSelf || UIGameManager.Instance.GetObj("EggNPCHave").activeSelf)
        {
            
            if (UIGameManager.Instance.GetObj("EggNPCHave").activeSelf)
            {
                UIGameManager.Instance.isGameStart = false;
                UIGameManager.Instance.CloseObj("EggNPCHave");
                UIGameManager.Instance.OpenObj("EggNPCHaveFind");
                UIGameManager.Instance.GameOver();
            }
            if (UIGameManager.Instance.GetObj("EggNPCHave").activeSelf)
            {
                UIGameManager.Instance.isGameStart = false;
                UIGameManager.Instance.CloseObj("EggNPC");
                UIGameManager.Instance.OpenObj("EggNPCFind");
                UIGameManager.Instance.GameOver();
            }
        }
        else if (ItemPack.Instance.PutIn(GetComponent<Prop>()))
        {
            UIGameManager.Instance.CloseObj("MostPeople");
        }
    }
}
