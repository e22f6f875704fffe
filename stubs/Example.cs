// Stand-in for the ad SDK's sample component (Example): showing an interstitial only records that
// one was shown. No ad is served.
using UnityEngine;

public class Example : MonoBehaviour
{
    public int interstitialsShown;

    public void ShowInterstitial()
    {
        interstitialsShown++;
        Debug.Log("interstitial ad shown");
    }
}
