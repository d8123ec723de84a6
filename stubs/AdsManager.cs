// Stand-in for the ad manager of the ad service: it shows no ad; it logs and counts each request.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();

    public int interstitialsRequested { get; private set; }

    public void ShowInterstitial()
    {
        interstitialsRequested++;
        Debug.Log("Ads stand-in: interstitial requested, no ad shown");
    }
}
