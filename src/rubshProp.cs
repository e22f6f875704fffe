/*
 * Removes itself when "扫帚" is dropped on it: plays the effect, runs base.PlayAction, empties the
 * current slot and deactivates this object. Any other item is ignored.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// 挠痒痒
/// </summary>
public class rubshProp : DragEvent {
    public override void PlayAction () {

        if (UIGameManager.Instance.currentItemGrid.GetItem ().name == "扫帚") {

            //游戏特效
            SoundManager.Instance.PlayEffect (SoundType.SaoZhou);
            base.PlayAction ();
            //清空物品
            UIGameManager.Instance.currentItemGrid.TakeAway ();
            gameObject.SetActive (false);
        }
    }

}
