// Stand-in for the studio's ad toolkit: AD_tools is its component on "_init", Adtools_3 shows
// interstitials through Unity Ads.
using UnityEngine;
using UnityEngine.Advertisements;

public class AD_tools : MonoBehaviour
{
}

public static class Adtools_3
{
    public static void showInterstitial(string placement) => Advertisement.Show(placement);
}
