/*
 * ActionS8 ends the game in failure if play is running. The player swaps to the fence pose, and
 * after one second the fence flips and GameOver runs with sprite.
 */
using System.Collections;
using UnityEngine;

public class Fence : MonoBehaviour
{
    public GameObject fenceDown;

    public GameObject fenceUp;

    public GameObject player;

    public GameObject fencePlayer;

    public Sprite sprite;

    public void ActionS8()
    {
        if(!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        // Clearing the flag first makes repeat calls during the one-second wait return early.
        UIGameManager.Instance.isGameStart = false;
        player.SetActive(false);
        fencePlayer.SetActive(true);
        StartCoroutine(Delety());

    }

    private IEnumerator Delety()
    {
        yield return new WaitForSeconds(1f);
        fenceDown.SetActive(false);
        fencePlayer.SetActive(false);
        fenceUp.SetActive(true);
        UIGameManager.Instance.ChangeIsNew("失败之男主救护车");
        UIGameManager.Instance.GameOver(sprite);
    }
}
