/*
 * Toggles a fan on each tap while the game runs. When pot.isUse is set, it also swaps the flour
 * objects: switching on turns flour into flourSan only if flour is showing, and switching off
 * restores flour. Pot.PlayAction reads fanOpen to make the same swap when flour is dropped after
 * the fan is already on.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 风扇
/// </summary>
public class Fan : MonoBehaviour {
    public GameObject fanClose;
    public GameObject fanOpen;

    public GameObject flour;
    public GameObject flourSan;

    private bool state;
    public Pot pot;
    public void Action () {
        if (!UIGameManager.Instance.isGameStart) {

            return;
        }
        state = !state;
        fanClose.SetActive (!state);
        fanOpen.SetActive (state);
        if (state) {
            // Requiring flour to be active means flourSan is never shown unless flour was first.
            if (flour.activeSelf && pot.isUse) {
                flour.SetActive (false);
                flourSan.SetActive (true);
            }
        } else {
            if (pot.isUse) {
                flour.SetActive (true);
                flourSan.SetActive (false);
            }
        }
    }
}
