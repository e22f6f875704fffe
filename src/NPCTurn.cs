/*
 * While the game runs, hides this object's Image and shows turn during the second half of each
 * six-second cycle, then swaps them back.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NPCTurn : MonoBehaviour
{
    public GameObject turn;

    private Image image;
    private float timer = 0;

    private void Start()
    {
        image = GetComponent<Image>();
    }

    private void Update()
    {
        if (UIGameManager.Instance.isGameStart)
        {
            timer += Time.deltaTime;
            if (timer >= 3)
            {
                image.enabled = false;
                turn.SetActive(true);
            }
            // At six seconds both branches run in one frame; this one runs last, so the image ends
            // up shown and the timer restarts from zero.
            if (timer >= 6)
            {
                image.enabled = true;
                turn.SetActive(false);
                timer = 0;
            }
        }

    }
}
