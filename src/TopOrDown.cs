using UnityEngine;
using UnityEngine.EventSystems;

public class TopOrDown : MonoBehaviour , IPointerClickHandler
{

    public GameObject down;

    public GameObject top;

    public GameObject teacher;

    public GameObject muscle;

    public GameObject womenTeacher;

    int topNum = 0;
    public void OnPointerClick(PointerEventData eventData)
    {
        if(!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if(down.activeSelf)
        {
            // topNum counts switches from down to top, so it equals 1 only on the first trip up.
            topNum++;
            top.SetActive(true);
            down.SetActive(false);
            return;
        }

        down.SetActive(true);
        top.SetActive(false);
    }

    /// <summary>
    /// Runs each time the object is enabled. Only "TopStairs" rolls who appears there.
    /// </summary>
    private void OnEnable()
    {
        if(gameObject.name == "TopStairs")
        {
            // This object is shown once per trip up, so its own topNum counts the trips.
            topNum++;
            teacher.SetActive(false);

            muscle.SetActive(false);

            womenTeacher.SetActive(false);

            // n is uniform in 1..100: 1-10 (10%) brings the teacher and fails the level, 11-55
            // (45%) the woman teacher, and 56-100 (45%) the muscle man.
            int n = Random.Range(1, 101); 

            if (n<=10)
            {
                UIGameManager.Instance.isGameStart = false;
                teacher.SetActive(true);
                // The "非酋" achievement is granted only when this unlucky roll happens on the first
                // ascent.
                if(topNum==1)
                {
                    UIGameManager.Instance.ChangeIsNew("非酋");
                }
                UIGameManager.Instance.GameOver();
                return;
            }
            if(n<=55)
            {
                womenTeacher.SetActive(true);
                return;
            }

            muscle.SetActive(true);
        }
    }
}
