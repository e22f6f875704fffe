/*
 * Waters a flower bed in stages: each drop of the item named 满水的木桶 swaps the active stage object
 * for the next and trades the held item for prop. On the bed named S17ParterreArea, Start also
 * launches a teacher walk; reaching stage 3 first pauses the walk and completes the level, while
 * letting the walk finish ends in GameOver. Watering from the second-to-last stage fails instead.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Parterre : MonoBehaviour
{
    #region obj
    /// <summary>
    /// Index of the active stage object in gameObjects, starting at 0.
    /// </summary>
    int num;
    public GameObject[] gameObjects;
    public GameObject[] showItem;
    public GameObject Bee;
    public Transform endPosition;
    public Sprite sprite;
    public Prop prop;


    Tweener tweener;
    #endregion

    #region action
    public void EnterAction()
    {
        // Registers PlayAction as the manager's pending action instead of running it now.
        UIGameManager.Instance.enterAction = PlayAction;
    }

    public void PlayAction()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "满水的木桶")
        {
            // With five stage objects, watering at num 2 moves to stage 3 and its bee and success
            // branch, while watering at num 3 jumps to stage 4, the last one, and fails.
            if (num == gameObjects.Length - 2)
            {
                gameObjects[num].SetActive(false);
                num++;
                gameObjects[num].SetActive(true);
                UIGameManager.Instance.isGameStart = false;
                UIGameManager.Instance.ChangeIsNew("失败之玫瑰花枯萎");
                UIGameManager.Instance.GameOver(sprite);
                return;
            }
            SoundManager.Instance.PlayEffect(SoundType.MuTong);
            UIGameManager.Instance.currentItemGrid.TakeAway();
            ItemPack.Instance.PutIn(prop);
            gameObjects[num].SetActive(false);
            num++;
            gameObjects[num].SetActive(true);
            // Stage 3 sends the bee on any bed; only S17ParterreArea also ends the level here.
            if(num == 3)
            {
                SoundManager.Instance.PlayEffect(SoundType.MiFeng);
                Bee.transform.DOMove(endPosition.position, 2);
                if(gameObject.name == "S17ParterreArea")
                {
                    UIGameManager.Instance.isGameStart = false;
                    // Pausing the teacher's walk keeps its OnComplete from calling GameOver once
                    // this completion sequence has started.
                    tweener.Pause();
                    CloseObj("Teacher");
                    // TeacherTurn takes over at the walking teacher's current position and then
                    // moves to TeacherEnd.
                    GetObj("TeacherTurn").transform.position = GetObj("Teacher").transform.position;
                    OpenObj("TeacherTurn");
                    GetObj("TeacherTurn").transform.DOMove(GetObj("TeacherEnd").transform.position, 2).OnComplete(() => {
                        UIGameManager.Instance.GameCompelete();
                    });
                }
            }
        }
    }
    #endregion

    private void Start()
    {
        if (gameObject.name == "S17ParterreArea")
        {
            // The integer overload of Random.Range excludes its maximum, so the walk lasts 10 to
            // 15 whole seconds.
            tweener = GetObj("Teacher").transform.DOMove(GetObj("TeacherDiscovery").transform.position, UnityEngine.Random.Range(10, 16)).SetEase(Ease.Linear).OnComplete(() => {
                UIGameManager.Instance.isGameStart = false;
                CloseObj("Teacher");
                GetObj("TeacherDiscovery").transform.position = GetObj("Teacher").transform.position;
                OpenObj("TeacherDiscovery");
                UIGameManager.Instance.GameOver();
            });
        }
    }

    #region Tools

    /// <summary>
    /// Searches showItem; the stage array gameObjects is indexed directly instead.
    /// </summary>
    public GameObject GetObj(string name)
    {
        foreach (GameObject g in showItem)
        {
            if (g.name == name)
            {
                return g;
            }
        }
        return null;
    }

    public void CloseObj(string name)
    {
        GetObj(name).SetActive(false);
    }
    public void OpenObj(string name)
    {
        GetObj(name).SetActive(true);
    }
    #endregion
}
