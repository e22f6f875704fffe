using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIGameManager : Singleton<UIGameManager>
{
    [HideInInspector]
    public GameObject[] gameObjects;            //关卡游戏物体总和
    public GameObject tipPanel;                 //提示面板
    public ItemGrid currentItemGrid;            //当前物品
    public Action enterAction;                  //进入事件
    public GameObject[] gamePanelArray;         //游戏关卡面板
    public GameObject SuccessPanel;             //成功面板
    public GameObject FailedPanel;              //失败面板
    public GameObject ItemPack;                 //存放物体面板
    public bool isGameStart;                    //游戏开始标记
    public Vector3[] imagePosition;
    public GameObject leftBtn;                  //左边指示箭头
    public GameObject rightBtn;                 //右边指示箭头
    private GameObject currentBg;               //当前背景
    public GameObject teacher;                  //老师
    public Transform successPoint;              //成功点
    public Transform failePoint;                //失败点
    public GameObject teacherDiscovery;         //老师发现面板
    private int currentPosition = 0;            //当前位置
    public int clickRightOrRightNum;            //点击左右移动总次数
    public Image gameOverImage;                 //战败图片

    public Image gameCompleteImage;             //胜利图片

    public GameObject loadPanel;                //临时关卡加载面板

    public GameObject getTipPanel;          //获取提示面板

    private Vector3 lastPoint = Vector3.zero;   //记录上一个点击点（透视点击场景）
    private int currentLevel = 1;               //当前关卡
    public Text levelText;                      //当前关卡文本
    public Text text;                   //道具文本

    [HideInInspector]
    public Scene scene;

    public GameObject successIsNew;             //临时

    public GameObject failedIsNew;              //临时

    [HideInInspector]
    private bool isNew = false;

    public GameObject notComplete;              //未完整游戏提示

    public GameObject TutorialPanel;            //教程面板

    public GameObject successLittleAchievement;            //小成就面板

    public GameObject failLittleAchievement;            //失败小成就面板

    public Image successLittleAchievementImage;

    public Image failLittleAchievementImage;

    protected override void Awake()
    {
        GameManager.Instance.canvas = transform;
        GameManager.Instance.text = text;

        AdmobInterface.instance.example = GetComponent<Example>();

        isGameStart = true;

        base.Awake();

        // A stored level of 0 or less, including a missing key (GetInt returns 0), starts at level
        // 1, so the index currentLevel - 1 is never negative.
        currentLevel = PlayerPrefs.GetInt("CurrentLevel") <= 0 ? 1 : PlayerPrefs.GetInt("CurrentLevel");

        loadPanel.SetActive(true);

        scene = gamePanelArray[currentLevel - 1].GetComponent<Scene>();

        // Cut levels have no panning, so both arrows hide. Other levels start at stop 0, where
        // only the right arrow can move.
        if (scene.levelType == LevelType.Cut)
        {
            rightBtn.gameObject.SetActive(false);
            leftBtn.gameObject.SetActive(false);
        }
        else
        {
            rightBtn.SetActive(true);
            leftBtn.SetActive(false);
        }

        Init();

        SoundManager.Instance.PlayBgm(SoundType.bgm, true);
    }

    private void Init()
    {
        tipPanel.gameObject.SetActive(true);
        ItemPack.gameObject.SetActive(true);

        // A stored "Language" choice wins over the system language, and any stored value other
        // than "CN" gives English.
        if (PlayerPrefs.HasKey("Language"))
        {
            if (PlayerPrefs.GetString("Language") == "CN")
            {
                levelText.text = "第" + currentLevel + "战";
            }else
            {
                levelText.text = "Level" + currentLevel;
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            levelText.text = "第" + currentLevel + "战";
        }else
        {
            levelText.text = "Level" + currentLevel;
        }
    }

    /// <summary>
    /// 改变背景
    /// </summary>
    /// <param name="bg">目标背景</param>
    public void ChangeBg(GameObject bg)
    {
        currentBg = bg;
    }


    /// <summary>
    /// 加载关卡
    /// </summary>
    public void LoadLevel()
    {
        // For levels 21, 22 and 24 the two pan stops are overwritten to x = 700 and x = -700
        // before the background is placed.
        if (currentLevel == 21 || currentLevel == 22 || currentLevel == 24)
        {
            imagePosition[0] = new Vector3(700, 0, 0);
            imagePosition[1] = new Vector3(-700, 0, 0);
        }
        //所有面板隐藏
        foreach (var i in gamePanelArray)
        {
            i.gameObject.SetActive(false);
        }

        //打开指定关卡
        gamePanelArray[currentLevel - 1].SetActive(true);

        // Only Wheel levels take a background from the scene and snap it to stop 0, which matches
        // the starting currentPosition of 0.
        if (gamePanelArray[currentLevel - 1].GetComponent<Scene>().levelType == LevelType.Wheel)
        {
            currentBg = scene.GetBg();
            currentBg.transform.localPosition = imagePosition[0];
        }

        // The tutorial shows while no "Tutorial" key is stored.
        if (!PlayerPrefs.HasKey("Tutorial"))
        {
            TutorialPanel.SetActive(true);
        }
    }
    private void Update()
    {
#if UNITY_EDITOR
        // The D key clears saved progress in the editor only, never on a player's device.
        if (Input.GetKeyDown(KeyCode.D))
        {
            PlayerPrefs.DeleteAll();
        }
#endif
        if (currentItemGrid != null && isGameStart)
        {
            // While the game runs, the held item's icon follows the pointer in world space, 0.3
            // units above it.
            currentItemGrid.GetIcon().transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y + 0.3f);
        }
    }

    /// <summary>
    /// 打开提示面板
    /// </summary>
    public void OpenTipPanel(Sprite itemSprite)
    {
        if (!ItemPack.activeSelf)
        {
            ItemPack.SetActive(true);
        }
        ////设置提示面板图片
        tipPanel.GetComponent<TipPanel>().ChangeItemImage(itemSprite);

        ////打开提示面板
        tipPanel.gameObject.SetActive(true);
    }
    /// <summary>
    /// 游戏失败
    /// </summary>
    /// <param name="sprite">结局画面</param>
    public void GameOver(Sprite sprite = null, Sprite littleSprite = null)
    {
        // A loss with no ending sprite marks the shared "失败统一" achievement as new only the first
        // time it is reached.
        if (sprite == null && !AchievementManager.Instance.ContainsAchievement("失败统一"))
        {
            isNew = true;

            PlayerPrefs.SetInt("失败统一", 1);
        }
        if (sprite != null)
        {
            gameOverImage.sprite = sprite;
        }

        //更改IsNew节点
        if (isNew)
        {
            failedIsNew.SetActive(true);
            isNew = false;
        }

        if (littleSprite != null)
        {
            failLittleAchievementImage.sprite = littleSprite;
            failLittleAchievement.SetActive(true);

        }

        StartCoroutine(Delety(FailedPanel));
    }

    IEnumerator Delety(GameObject panel)
    {
        // The result panel opens one second after the win or loss call. Integer Random.Range
        // excludes its maximum: Range(1, 7) gives 1..6, so a win shows an interstitial 1 time in
        // 6; Range(1, 4) gives 1..3, so a loss shows one 1 time in 3.
        yield return new WaitForSeconds(1f);
        // The branch is picked by the panel's GameObject name; any name other than "Success" is
        // treated as a loss.
        if (panel.name == "Success")
        {
            SoundManager.Instance.PlayBgm(SoundType.GameCompelter, false);
            if (UnityEngine.Random.Range(1, 7) >= 6)
            {
                AdmobInterface.instance.ShowInterstitialIE();
            }
        }else
        {
            SoundManager.Instance.PlayBgm(SoundType.GameOver, false);
            if (UnityEngine.Random.Range(1, 4) >= 3)
            {
                AdmobInterface.instance.ShowInterstitialIE();
            }
        }
        OpenPanel(panel);
    }
    public void Next()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        // Level 24 has no next level. The success panel fades to opaque black over 2 seconds,
        // hides, and then returns to the start scene, and the saved level stays 24.
        if (currentLevel + 1 > 24)
        {
            SuccessPanel.GetComponent<Image>().DOColor(new Color(0, 0, 0, 1), 2).OnComplete(() =>
            {
                SuccessPanel.SetActive(false);
                OnBackBtn();
            });
            return;
        }

        currentLevel += 1;

        if (currentLevel > 24)
        {
            currentLevel = 1;
        }
        //保存进度
        PlayerPrefs.SetInt("CurrentLevel", currentLevel);
        // Progress is saved before the reload because Awake reads "CurrentLevel" again in the new
        // scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void GameCompelete1(Sprite sprite = null)
    {
        // The per-level key, such as "S3Complete" for level 3, is written with 0 only when absent,
        // so an existing value is kept.
        if (!PlayerPrefs.HasKey("S" + currentLevel + "Complete"))
        {
            PlayerPrefs.SetInt("S" + currentLevel + "Complete", 0);
        }
        if (sprite == null && !AchievementManager.Instance.ContainsAchievement("成功统一"))
        {
            isNew = true;

            PlayerPrefs.SetInt("成功统一", 1);
        }
        if (sprite != null)
        {
            gameCompleteImage.sprite = sprite;
        }

        //更改IsNew节点
        if (isNew)
        {
            successIsNew.SetActive(true);
            isNew = false;
        }

        GameManager.Instance.Next();

        StartCoroutine(Delety(SuccessPanel));
    }


    public void GameCompelete(Sprite sprite = null, Sprite littleSprite = null, string littleAchievementName = null)
    {
        if (!PlayerPrefs.HasKey("S" + currentLevel + "Complete"))
        {
            PlayerPrefs.SetInt("S" + currentLevel + "Complete", 0);
        }
        if (sprite == null && !AchievementManager.Instance.ContainsAchievement("成功统一"))
        {
            isNew = true;

            PlayerPrefs.SetInt("成功统一", 1);
        }
        if (sprite != null)
        {
            gameCompleteImage.sprite = sprite;
        }

        //更改IsNew节点
        if (isNew)
        {
            successIsNew.SetActive(true);
            isNew = false;
        }

        ChangeIsNew(littleAchievementName);
        // After the reset above, isNew here reflects only whether ChangeIsNew just recorded
        // littleAchievementName.
        if (littleSprite != null && isNew)
        {
            successLittleAchievementImage.sprite = littleSprite;
            successLittleAchievement.SetActive(true);
        }

        GameManager.Instance.Next();

        StartCoroutine(Delety(SuccessPanel));
    }
    //显示图片
    public void OpenImage(CanvasGroup canvas)
    {
        // Alpha, input and raycast blocking change together, so a hidden image never catches
        // clicks.
        canvas.alpha = 1;
        canvas.interactable = true;
        canvas.blocksRaycasts = true;
    }
    public void CloseImage(CanvasGroup canvas)
    {
        canvas.alpha = 0;
        canvas.interactable = false;
        canvas.blocksRaycasts = false;
    }
    public void Reset()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// 隐藏背包面板
    /// </summary>
    public void HideItemPack()
    {
        // The pack hides only when it holds no item.
        if (!ItemPack.GetComponent<ItemPack>().HaveItem())
        {
            ItemPack.SetActive(false);
        }
    }
    public void OnLeft()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);

        if (!isGameStart)
        {
            return;
        }
        clickRightOrRightNum += 1;
        rightBtn.SetActive(false);
        leftBtn.SetActive(false);
        currentPosition -= 1;
        // The arrows stay hidden during the 0.2 second tween and come back through
        // OpenLefrOrRightBtn when it ends, so a second press can't land mid-move. Only the arrow
        // that keeps the index within 0..1 is shown.
        currentBg.transform.DOLocalMove(imagePosition[currentPosition], 0.2f).SetEase(Ease.Linear).OnComplete(OpenLefrOrRightBtn);
    }
    public void OpenLefrOrRightBtn()
    {
        // There are two stops: at 0 only the right arrow shows and at 1 only the left one. Any
        // other value leaves the arrows as they are.
        if (currentPosition == 0)
        {
            leftBtn.gameObject.SetActive(false);
            rightBtn.gameObject.SetActive(true);
        }else if (currentPosition == 1)
        {
            rightBtn.gameObject.SetActive(false);
            leftBtn.gameObject.SetActive(true);
        }
    }
    public void OnRight()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        if (!isGameStart)
        {
            return;
        }
        clickRightOrRightNum += 1;
        rightBtn.SetActive(false);
        leftBtn.SetActive(false);
        currentPosition += 1;
        currentBg.transform.DOLocalMove(imagePosition[currentPosition], 0.2f).SetEase(Ease.Linear).OnComplete(OpenLefrOrRightBtn);
    }
    public void ChangeBgPosition(int num)
    {
        // A request for the current stop returns without moving. Otherwise num is clamped to 0..1,
        // so 5 becomes 1.
        if (currentPosition == num)
        {
            return;
        }
        currentPosition = Mathf.Clamp(num, 0, 1);
        currentBg.transform.DOLocalMove(imagePosition[currentPosition], 0.2f).SetEase(Ease.Linear).OnComplete(OpenLefrOrRightBtn);
    }
    public void OnBackBtn()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        PlayerPrefs.SetString("OpenPanel", "ChoicePanel");
        SceneManager.LoadScene("StartGame");
    }
    public void OpenPanel(GameObject panel)
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        // The panel starts transparent and at zero scale, grows over 0.5 seconds, and only then
        // gets its half-opaque black backdrop.
        panel.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        panel.transform.localScale = Vector3.zero;
        panel.SetActive(true);
        panel.transform.DOScale(1, 0.5f).OnComplete(() =>
        {
            panel.GetComponent<Image>().color = new Color(0, 0, 0, 0.5f);
        });
    }
    public void ClosePanel(GameObject panel)
    {
        SoundManager.Instance.PlayEffect(SoundType.CloseWindows);
        panel.SetActive(false);
    }
    public void OnShare()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        GameManager.Instance.OnShare();
    }

    public void HidePlayer()
    {
        scene.HidePlayer();
    }
    public void ChangeIsNew(string name)
    {
        // Only a named achievement not yet known is stored as 1 under its name and flagged as new;
        // wins without a little achievement pass null.
        if (name != null && !AchievementManager.Instance.ContainsAchievement(name))
        {
            PlayerPrefs.SetInt(name, 1);
            isNew = true;
        }
    }
    public GameObject GetObj(string name)
    {
        return scene.GetObj(name);
    }
    public void CloseObj(string name)
    {
        scene.CloseObj(name);
    }
    public void OpenObj(string name)
    {
        scene.OpenObj(name);
    }

}
