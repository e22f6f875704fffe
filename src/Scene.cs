/*
 * Drives one level scene: named child objects are found by a linear search over gameObjects and
 * toggled on or off, and two scenes get special setup, picked by their GameObject name at Start.
 * In S23 a stored Egg value picks which egg object to show. In S24 a chained tween cutscene runs
 * with UIGameManager.isGameStart set to false and ends by handing bg1 to UIGameManager. Add fills
 * the showGameObject slots in order with a sprite chosen by character name and ends the level once
 * four are filled.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Scene : MonoBehaviour
{
    public LevelType levelType;

    public GameObject bg;
    //人
    [SerializeField]
    private GameObject[] playerArray;

    [SerializeField]
    private GameObject[] showGameObject;
    [SerializeField]
    private GameObject[] hideGameObject;

    //金币
    public int Coin;

    public GameObject[] gameObjects;

    public Sprite[] sprites;

    /// <summary>
    /// Index of the next showGameObject slot that Add fills; it grows by one per call and is never
    /// reset.
    /// </summary>
    private int num = 0;
    void Start()
    {
        Init();
    }

    void Init()
    {
        if (gameObject.name == "S23")
        {
            // Think writes Egg as 0, 1 or 2; an unset key reads as 0 and shows the plain Egg, and
            // any other value opens nothing.
            switch (PlayerPrefs.GetInt("Egg"))
            {
                case 0:
                    OpenObj("Egg");
                    break;
                case 1:
                    OpenObj("EggHave");
                    break;
                case 2:
                    OpenObj("EggBad");
                    break;
            }
        }

        if (gameObject.name == "S24")
        {
            PlayAni();
            UIGameManager.Instance.rightBtn.SetActive(false);
        }

    }

    public void AddCoin()
    {
        Coin++;
    }

    public GameObject GetBg()
    {
        return bg;
    }

    public void Close(GameObject gameObj)
    {
        gameObj.SetActive(false);
    }
    public void HidePlayer()
    {
        if (playerArray.Length == 0)
        {
            return;
        }
        foreach (GameObject game in playerArray)
        {
            if (game.activeSelf)
            {
                game.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The first object with a matching name wins; null comes back when none matches, so CloseObj
    /// and OpenObj throw a NullReferenceException on an unknown name.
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

    public void CloseObj(string name)
    {
        GetObj(name).SetActive(false);

    }
    public void OpenObj(string name)
    {
        GetObj(name).SetActive(true);
    }

    public void Add(string name)
    {
        // Example: the first call with 肌肉男 puts sprites[0] into showGameObject[0] at its native
        // size; the fourth call fills showGameObject[3] and num becomes 4.
        showGameObject[num].GetComponent<Image>().sprite = GetSprite(name);
        showGameObject[num].GetComponent<Image>().SetNativeSize();
        showGameObject[num].SetActive(true);
        num++;
        // Four filled slots end the level: play stops, 大团圆 goes to ChangeIsNew, and sprites[4] is
        // shown as the result.
        if (num == 4)
        {
            UIGameManager.Instance.isGameStart = false;
            UIGameManager.Instance.ChangeIsNew("大团圆");
            UIGameManager.Instance.GameCompelete(sprites[4], null, null);
        }
    }

    /// <summary>
    /// Maps the four character names to sprites[0] to sprites[3]; any other name yields null, which
    /// Add then assigns as the slot's sprite.
    /// </summary>
    private Sprite GetSprite(string name)
    {
        switch (name)
        {
            case "肌肉男":
                return sprites[0];
            case "文弱男":
                return sprites[1];
            case "万人迷":
                return sprites[2];
            case "主角":
                return sprites[3];
        }
        return null;
    }
    /// <summary>
    /// Each step starts in the OnComplete of the previous tween, so the order is fixed: bg3 slides
    /// from x 700 to -700 over 5 s after a 2 s delay, then bg4 shows while Bg4Player moves to
    /// Bg4PlayerEnd, bg4 fades to black, and bg5 fades in from black before Anima runs.
    /// </summary>
    private void PlayAni()
    {
        UIGameManager.Instance.isGameStart = false;
        GetObj("bg3").transform.localPosition = new Vector3(700, 0, 0);
        OpenObj("bg3");
        GetObj("bg3").transform.DOLocalMove(new Vector3(-700, 0, 0), 5).SetDelay(2f).OnComplete(() => {
            CloseObj("bg3");
            GetObj("bg4").transform.localPosition = new Vector3(-700, 0, 0);
            OpenObj("bg4");
            GetObj("Bg4Player").transform.DOMove(GetObj("Bg4PlayerEnd").transform.position, 1).SetDelay(0.5f).OnComplete(() => {

                GetObj("bg4").GetComponent<Image>().DOColor(new Color(0, 0, 0), 1).OnComplete(() => {
                    CloseObj("bg4");
                    GetObj("bg5").GetComponent<Image>().color = new Color(0, 0, 0);
                    OpenObj("bg5");
                    GetObj("bg5").GetComponent<Image>().DOColor(new Color(1, 1, 1), 1).OnComplete(() =>
                    {
                        StartCoroutine(Anima());
                    });
                });
            });
        });
    }

    /// <summary>
    /// Continues the cutscene: after 0.5 s the player sprite is swapped, after 0.2 s more the small
    /// runner grows to 1.4 scale while moving to Bg5PlayerRunEnd over 2 s, then bg5 shakes and
    /// fades to black, and bg6 shakes for 2 s.
    /// </summary>
    private IEnumerator Anima()
    {
        yield return new WaitForSeconds(0.5f);
        CloseObj("Bg5Player");
        OpenObj("Bg5PlayeXian");
        OpenObj("Bg5PlayerRunLittle");
        yield return new WaitForSeconds(0.2f);
        CloseObj("Bg5PlayeXian");
        GetObj("Bg5PlayerRunLittle").transform.DOScale(new Vector3(1.4f, 1.4f, 1), 2);
        GetObj("Bg5PlayerRunLittle").transform.DOMove(GetObj("Bg5PlayerRunEnd").transform.position, 2).OnComplete(() => {
            GetObj("bg5").transform.DOShakePosition(1, new Vector3(10, 10, 0), 10, 90, false, true).OnComplete(() =>
            {
                SoundManager.Instance.PlayBgm(SoundType.LstShake, false);
                SoundManager.Instance.PlayEffect(SoundType.Shake);
                CloseObj("Bg5PlayerRunLittle");
                OpenObj("Bg5PlayerRunTurn");
                GetObj("bg5").GetComponent<Image>().DOColor(new Color(0,0,0), 1).OnComplete(() =>
                {
                    CloseObj("bg5");
                    OpenObj("bg6");
                    GetObj("bg6").transform.DOShakePosition(2, new Vector3(10, 10, 0), 10, 90, false, true).OnComplete(()=>
                    {
                        CloseObj("bg6");
                        SoundManager.Instance.PlayBgm(SoundType.LastBgm, true);
                        OpenObj("bg1");
                        GetObj("bg1").transform.localPosition = new Vector3(700, 0, 0);
                        // Play resumes only here, at the end of the chain, undoing what PlayAni
                        // and Init turned off.
                        UIGameManager.Instance.isGameStart = true;
                        UIGameManager.Instance.ChangeBg(GetObj("bg1"));
                        UIGameManager.Instance.rightBtn.SetActive(true);
                        OpenObj("Player");

                    });
                });
            });
        });
    }
}
