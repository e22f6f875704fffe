/*
 * When the item named 太阳 is dropped, clears the rain by hiding the bad cloud, the black rain and
 * the sun's rain object, and shows CloundGood and Sun. An active Sun is what CaoDui requires.
 */
using UnityEngine;

public class Clound : DragEvent
{
    public Sun sun;

    public override void PlayAction()
    {
       if(UIGameManager.Instance.currentItemGrid.GetItem().name == "太阳")
        {
            base.PlayAction();
            UIGameManager.Instance.CloseObj("CloundBad");
            sun.isRain = false;
            UIGameManager.Instance.CloseObj("BlackRain");
            UIGameManager.Instance.OpenObj("CloundGood");
            UIGameManager.Instance.OpenObj("Sun");
            sun.rain.SetActive(false);
        }
    }
}
