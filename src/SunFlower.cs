/*
 * Runs a four-step climb: Action1 to Action3 each fly the player to the next playerMove point and
 * then scroll bg to the next posArray position, and Action4 ends the level. The isAction flags
 * chain the steps, and every step starts TeacherAnimation. Glue applied through EnterAction before
 * step four sets haveGlue and shows the Glue object. At the end, an active Glue object gives
 * success after one second; otherwise the player turns, moves to playerMove[3] and the level
 * fails.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SunFlower : MonoBehaviour
{
    #region obj
    public Transform bg;
    public Vector3[] posArray;
    public GameObject[] gameObjects;
    public Transform[] playerMove;
    /// <summary>
    /// Each isActionN is set only when the previous step's background move finishes and cleared when
    /// its step starts, so taps during an animation are ignored and steps run in order.
    /// </summary>
    bool isAction2;
    bool isAction3;
    bool isAction4;
    #endregion

    public Sprite successSprite;
    public Sprite failedSprite;

    bool haveGlue = false;

    #region action

    public void Action1()
    {
        StartCoroutine(TeacherAnimation());
        CloseGameObject("PlayerShake");
        // PlayerFly starts where PlayerShake stands, and after the flight PlayerShake is moved to
        // where PlayerFly landed, so only one sprite shows at a time and the position carries
        // across the swap.
        GetGameObject("PlayerFly").transform.position = GetGameObject("PlayerShake").transform.position;
        OpenGameObject("PlayerFly");
        GetGameObject("PlayerFly").transform.DOMove(playerMove[0].position, 2).SetDelay(0.1f).OnComplete(() =>
        {
            CloseGameObject("PlayerFly");
            GetGameObject("PlayerShake").transform.position = GetGameObject("PlayerFly").transform.position;
            OpenGameObject("PlayerShake");
            // The background scroll starts only after the flight, and the next step unlocks only
            // after the scroll.
            bg.DOLocalMove(posArray[1], 2).OnComplete(() =>
            {
                isAction2 = true;
            });
        });
    }
    public void Action2()
    {
        if (isAction2)
        {
            isAction2 = false;
            StartCoroutine(TeacherAnimation());
            CloseGameObject("PlayerShake");
            GetGameObject("PlayerFly").transform.position = GetGameObject("PlayerShake").transform.position;
            OpenGameObject("PlayerFly");
            GetGameObject("PlayerFly").transform.DOMove(playerMove[1].position, 2).SetDelay(0.1f).OnComplete(() =>
            {
                CloseGameObject("PlayerFly");
                GetGameObject("PlayerShake").transform.position = GetGameObject("PlayerFly").transform.position;
                OpenGameObject("PlayerShake");
                bg.DOLocalMove(posArray[2], 2).OnComplete(() =>
                {
                    isAction3 = true;
                });
            });
        }
    }

    public void Action3()
    {
        if (isAction3)
        {
            isAction3 = false;
            StartCoroutine(TeacherAnimation());
            CloseGameObject("PlayerShake");
            GetGameObject("PlayerFly").transform.position = GetGameObject("PlayerShake").transform.position;
            OpenGameObject("PlayerFly");
            GetGameObject("PlayerFly").transform.DOMove(playerMove[2].position, 2).SetDelay(0.1f).OnComplete(() =>
            {
                CloseGameObject("PlayerFly");
                GetGameObject("PlayerShake").transform.position = GetGameObject("PlayerFly").transform.position;
                OpenGameObject("PlayerShake");
                // With glue picked up, the player stays in the flying pose at this stop instead of
                // the shaking one.
                if (haveGlue)
                {
                    CloseGameObject("PlayerShake");
                    OpenGameObject("PlayerFly");
                }
                bg.DOLocalMove(posArray[3], 2).OnComplete(() =>
                {
                    isAction4 = true;
                });
            });

        }
    }
    public void Action4()
    {
        // The ending runs once: it stops the game, and a later tap finds it stopped.
        if (isAction4 && UIGameManager.Instance.isGameStart)
        {
            UIGameManager.Instance.isGameStart = false;
            StartCoroutine(TeacherAnimation());
            // Success depends on the Glue object being active, which EnterAction sets together
            // with haveGlue.
            if (GetGameObject("Glue").activeSelf)
            {
                StartCoroutine(Delety());
                return;
            }
            CloseGameObject("PlayerShake");
            GetGameObject("PlayerTurn").transform.position = GetGameObject("PlayerShake").transform.position;
            OpenGameObject("PlayerTurn");
            // Without glue, the player turns and moves to the last playerMove point, and the
            // failure is reported on arrival.
            GetGameObject("PlayerTurn").transform.DOMove(playerMove[3].position, 2).OnComplete(() => {
                UIGameManager.Instance.ChangeIsNew("失败之蝴蝶飞");
                UIGameManager.Instance.GameOver(failedSprite);
            });
        }
    }
    private IEnumerator Delety()
    {
        yield return new WaitForSeconds(1f);
        UIGameManager.Instance.ChangeIsNew("成功之蝴蝶");
        UIGameManager.Instance.GameCompelete(successSprite);
    }
    #endregion

    #region Tools

    /// <summary>
    /// Returns null for unknown names, and the open and close helpers then throw.
    /// </summary>
    public GameObject GetGameObject(string name)
    {
        foreach (GameObject g in gameObjects)
        {
            if (g.name == name)
            {
                return g;
            }
        }
        return null;
    }

    public void CloseGameObject(string name)
    {
        GetGameObject(name).SetActive(false);
    }
    public void OpenGameObject(string name)
    {
        GetGameObject(name).SetActive(true);
    }
    /// <summary>
    /// After 0.2 seconds this switches Teacher1 to Teacher2, and switches back after a further 0.5
    /// seconds unless step four has been reached with glue, in which case Teacher2 stays.
    /// </summary>
    IEnumerator TeacherAnimation()
    {
        yield return new WaitForSeconds(0.2f);
        CloseGameObject("Teacher1");
        OpenGameObject("Teacher2");
        if (!isAction4 || !haveGlue)
        {
            yield return new WaitForSeconds(0.5f);
            CloseGameObject("Teacher2");
            OpenGameObject("Teacher1");
        }


    }
    #endregion

    #region enter

    /// <summary>
    /// Registers EnterAction with the manager only while play is running.
    /// </summary>
    public void EnterSunFlower4()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        UIGameManager.Instance.enterAction = EnterAction;
    }

    public void EnterAction()
    {
        // Glue is accepted only before isAction4 is set, that is, before the third background
        // scroll finishes; the glue item is then removed from its grid.
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "胶水" && !isAction4)
        {
            haveGlue = true;
            UIGameManager.Instance.currentItemGrid.TakeAway();
            OpenGameObject("Glue");
        }
    }
    #endregion
}
