/*
 * Click effect that fades its image out while scaling to 1 over 0.3 seconds, then destroys itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ClickQuan : MonoBehaviour
{
    void Start()
    {
        Player();
    }

   public void Player()
    {
        transform.GetComponent<Image>().DOFade(0, 0.3f);
        transform.DOScale(1, 0.3f).OnComplete(() =>
        {
            Destroy(gameObject);
        });
    }
}
