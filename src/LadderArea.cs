/*
 * Serves as the drop target and click handler for one area, shared by several objects that differ
 * by name and by their gameObjects list. PlayAction either places a ladder or, for the "班主任儿子"
 * item, plays a short scene that yields prop. Action and ActionS22 are click entry points that end
 * in game over or a pickup. GetObj, OpenObj and CloseObj work on this object's own list, while
 * UIGameManager's methods of the same names reach scene-wide objects.
 */
using System.Collections;
using UnityEngine;
using  DG.Tweening;
using UnityEngine.UI;

public class LadderArea : DragEvent
{
    public GameObject ladder;

    public GameObject[] gameObjects;

    public Prop prop;
    public Sprite sprite;


    public override void PlayAction()
    {

        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        // Either ladder item places the ladder. Only the area named "LeftHuoJia" also runs HuoJia.
        if(UIGameManager.Instance.currentItemGrid.GetItem().name=="梯子"|| UIGameManager.Instance.currentItemGrid.GetItem().name=="烂梯子")
        {
            base.PlayAction();
            ladder.SetActive(true);
            if(gameObject .name =="LeftHuoJia")
            {
                HuoJia();
            }
            return;
        }

        if(UIGameManager.Instance.currentItemGrid.GetItem().name=="班主任儿子")
        {
            base.PlayAction();
            UIGameManager.Instance.isGameStart = false;
            OpenObj("SonUp");
            StartCoroutine(Delety());
            return;
        }
    }


    /// <summary>
    /// Plays the push-cart scene. The player is hidden and the "PlayerGou" sprite moves to
    /// "PlayerGouEnd" over one second. Then the pushing pose stays, "Oil" and "TuiChe1" are hidden,
    /// and prop goes into ItemPack. isGameStart is left untouched.
    /// </summary>
    public void HuoJia()
    {
        UIGameManager.Instance.HidePlayer();
        UIGameManager.Instance.OpenObj("TuiChe1");
        UIGameManager.Instance.OpenObj("PlayerGou");
        UIGameManager.Instance.GetObj("PlayerGou").transform.DOMove(UIGameManager.Instance.GetObj("PlayerGouEnd").transform.position, 1).OnComplete(() =>
        {
            UIGameManager.Instance.CloseObj("PlayerGou");
            UIGameManager.Instance.OpenObj("PlayerTui");
            UIGameManager.Instance.CloseObj("Oil");
            UIGameManager.Instance.CloseObj("TuiChe1");
            ItemPack.Instance.PutIn(prop);
        });
    }


    private IEnumerator Delety()
    {
        yield return new WaitForSeconds(1f);
        // Input resumes after the 1s wait, once the son is hidden.
        UIGameManager.Instance.isGameStart = true;
        CloseObj("SonUp");
        CloseObj("Basketball");
        ItemPack.Instance.PutIn(prop);

    }

    /// <summary>
    /// Searches gameObjects by name and returns the first match, so a duplicate name hides later
    /// entries. It returns null when nothing matches.
    /// </summary>
    public GameObject GetObj(string name)
    {
        foreach (GameObject obj in gameObjects)
        {
            if (obj.name == name)
            {
                return obj;
            }
        }
        return null;
    }

    /// <summary>
    /// The name must exist in gameObjects. Otherwise GetObj returns null and calling SetActive on
    /// it throws a NullReferenceException.
    /// </summary>
    public void  CloseObj(string name)
    {
        GetObj(name).SetActive(false);
    }

    public void OpenObj(string name)
    {
        GetObj(name).SetActive(true);

    }

    /// <summary>
    /// Climbs the ladder and fails. The ladder's Image is disabled and "LadderBad" is shown before
    /// GameOver, which is called with no sprite.
    /// </summary>
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        UIGameManager.Instance.isGameStart = false;
        CloseObj("Player");
        OpenObj("PlayerUp");
        GetObj("PlayerUp").transform.DOMove(GetObj("PlayerUpEnd").transform.position,1).OnComplete(()=>
        {
            GetObj("Ladder").GetComponent<Image>().enabled=false;
            CloseObj("PlayerUp");
            OpenObj("PlayerUpEnd");
            OpenObj("LadderBad");
            UIGameManager.Instance.GameOver();
        });
    }

    public void ActionS22()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        // When "NpCGou" is visible, this area and that object each shake for one second, the
        // second starting 0.5 s later, so the failure lands about 1.5 s after the tap.
        if(UIGameManager.Instance.GetObj("NpCGou").activeSelf)
        {
            UIGameManager.Instance.isGameStart = false;

            transform.DOShakeRotation(1,new Vector3(0,0,3));
            UIGameManager.Instance.GetObj("NpCGou").transform.DOShakeRotation(1, new Vector3(0, 0, 3)).SetDelay(0.5f).OnComplete(()=>
            {
                UIGameManager.Instance.CloseObj("NpCGou");
                UIGameManager.Instance.OpenObj("NpcDown");
                UIGameManager.Instance.ChangeIsNew("失败之厨师帽");
                UIGameManager.Instance.GameOver(sprite);
            });

            return;
        }
        // Otherwise this object is collected through its own Prop component and then hidden.
        ItemPack.Instance.PutIn(GetComponent<Prop>());
        gameObject.SetActive(false);

    }
}
