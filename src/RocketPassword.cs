/*
 * One of the rocket password slots, told apart by the names Left, Mid and Right. Dropping digit
 * item 1, 7 or 8 on an empty slot places the big digit there, saves it in PlayerPrefs under the
 * slot's name, shows a small copy and checks the code. With all three big digits showing, the
 * saved digits are joined in order: 718 launches the rocket, anything else shows red error marks.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 密码框的代码
/// </summary>
public class RocketPassword : DragEvent
{
    /// <summary>
    /// True while this slot holds a digit; Number clears it again so a new digit can be dropped.
    /// </summary>
    [HideInInspector] public bool isHave = false;
    /// <summary>
    /// Digit in this slot, 1, 7 or 8; Number compares against it to find the slot to empty.
    /// </summary>
    [HideInInspector] public int num;
    public GameObject one;
    public GameObject seven;
    public GameObject eight;
    public GameObject panel;

    public GameObject littleOne;
    public GameObject littleSeven;
    public GameObject littleEight;
    public GameObject gress;
    public GameObject littleGress;

    public Transform littleLeft;
    public Transform littleMid;
    public Transform littleRight;
    public Transform EndPosition;
    public GameObject red;
    public GameObject littleRed;
    public GameObject rocket;
    public GameObject rocketUp;
    public Sprite sprite;

    public override void PlayAction()
    {
        // isHave blocks a second digit on a filled slot; the three branches differ only in the
        // digit and its objects.
        if (UIGameManager.Instance.currentItemGrid.GetItem().name == "数字7" && isHave == false)
        {
            SoundManager.Instance.PlayEffect(SoundType.DragPassword);
            isHave = true;
            num = 7; //给数组赋值
            base.PlayAction();
            seven.transform.position = transform.position;
            seven.SetActive(true); //数字七显示
            Save(); //将东西存进PlayerPrefs中
            CheckPassword(); //依据PlayerPrefs中的值检查火箭的密码
        }
        else if (UIGameManager.Instance.currentItemGrid.GetItem().name == "数字1" && isHave == false)
        {
            SoundManager.Instance.PlayEffect(SoundType.DragPassword);
            isHave = true;
            num = 1;
            base.PlayAction();
            one.transform.position = transform.position;
            one.SetActive(true);
            Save();
            CheckPassword();
        }
        else if (UIGameManager.Instance.currentItemGrid.GetItem().name == "数字8" && isHave == false)
        {
            SoundManager.Instance.PlayEffect(SoundType.DragPassword);
            isHave = true;
            num = 8;
            base.PlayAction();
            eight.transform.position = transform.position;
            eight.SetActive(true);
            Save();
            CheckPassword();
        }
    }

    /// <summary>
    /// 存储密码信息到PlayerPrefs中
    /// </summary>
    public void Save()
    {
        // The GameObject's name picks the key; a slot named anything else saves nothing and shows
        // no small digit.
        switch (gameObject.name)
        {
            case "Left":
                PlayerPrefs.SetString("Left", num.ToString());
                LittltNumShow(num, littleLeft);
                break;
            case "Right":
                PlayerPrefs.SetString("Right", num.ToString());
                LittltNumShow(num, littleRight);
                break;
            case "Mid":
                PlayerPrefs.SetString("Mid", num.ToString());
                LittltNumShow(num, littleMid);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// 依据PlayerPrefs中的值检查火箭的密码
    /// </summary>
    public void CheckPassword()
    {
        // Reads the shared one, seven and eight objects, so the code is checked only once all
        // three digits are out, whichever slot triggered the check.
        if (one.activeSelf && seven.activeSelf && eight.activeSelf)
        {
            // Concatenates the saved strings in Left, Mid, Right order, so 7, 1, 8 becomes "718"
            // and parses to 718; a saved digit stays in PlayerPrefs until that slot is saved
            // again.
            int key = int.Parse(PlayerPrefs.GetString("Left") + PlayerPrefs.GetString("Mid") 
                + PlayerPrefs.GetString("Right"));
            if(key == 718)
            {
                // Cleared before the launch so Rocket's open and close actions, which check this
                // flag, return early.
                UIGameManager.Instance.isGameStart = false;
                gress.SetActive(true);
                littleGress.SetActive(true);
                StartCoroutine(Delety());
            }
            else
            {
                SoundManager.Instance.PlayEffect(SoundType.PasswordWrn);
                // The red marks stay until HideLittleNumber clears them when a digit is removed.
                red.SetActive(true);
                littleRed.SetActive(true);
            }
        }
        
    }

    //小数字很显示
    void LittltNumShow(int number,Transform littleTransform)
    {
        switch (number)
        {
            case 7:
                littleSeven.transform.position = littleTransform.position;
                littleSeven.SetActive(true);
                break;
            case 1:
                littleOne.transform.position = littleTransform.position;
                littleOne.SetActive(true);
                break;
            case 8:
                littleEight.transform.position = littleTransform.position;
                littleEight.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 小数字隐藏
    /// </summary>
    /// <param name="number"></param>
    public void HideLittleNumber(int number)
    {
        switch (number)
        {
            case 7:
                littleSeven.SetActive(false);
                break;
            case 1:
                littleOne.SetActive(false);
                break;
            case 8:
                littleEight.SetActive(false);
               
                break;
        }
        // Removing any digit also clears the red error marks, so a wrong code can be retried.
        littleRed.SetActive(false);
        red.SetActive(false);
    }

    IEnumerator Delety()
    {
        // Half a second shows the success marks, another half follows closing the panel, then the
        // rocket swap and a 1.5-second rise to EndPosition's height before GameCompelete.
        yield return new WaitForSeconds(0.5f);
        UIGameManager.Instance.CloseImage(panel.GetComponent<CanvasGroup>()); //关闭界面
        yield return new WaitForSeconds(0.5f);
        UIGameManager.Instance.HidePlayer();
        rocket.SetActive(false);
        rocketUp.SetActive(true);
        rocketUp.transform.DOMoveY(EndPosition.position.y, 1.5f).OnComplete(() =>
        {
            UIGameManager.Instance.ChangeIsNew("成功之火箭");
            UIGameManager.Instance.GameCompelete(sprite); //游戏通关界面
        });
    }
}
