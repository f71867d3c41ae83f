// Stand-in for the ad service: no ad network is called, it only logs what would be shown.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowAdmobInterstitial()
    {
        Debug.Log("AdsManager: interstitial shown");
    }
}
