/*
 * A digit button for the rocket lock: its GameObject name, 1, 7 or 8, sets num, and each
 * RocketPassword slot holding that digit is emptied and its small copy hidden.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 数字的代码（火箭游戏）
/// </summary>
public class Number : Prop
{
    public RocketPassword[] rocketPassword;
    private int num; //保存数字的变量

    /// <summary>
    /// 单击事件
    /// </summary>
    /// <param name="eventData"></param>
    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        string name = gameObject.name;
        // Any other name leaves num at its previous value, 0 before the first click.
        switch (name)
        {
            case "1":
                num = 1;
                break;
            case "7":
                num = 7;
                break;
            case "8":
                num = 8;
                break;
        }
        foreach (var pass in rocketPassword)
        {
            if(pass.num == num)
            {
                pass.isHave = false;
                pass.HideLittleNumber(num); //将放在火箭框中的数字去掉
            }
        }
    }
}
