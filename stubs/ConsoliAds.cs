// Stand-in for ConsoliAds, an ad network: no network here. Each interstitial and banner call is
// printed and counted.
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance = new ConsoliAds();
    public readonly List<int> interstitials = new List<int>();
    public int bannersHidden;

    public void ShowInterstitial(int placement)
    {
        interstitials.Add(placement);
        Debug.Log("ad: interstitial " + placement);
    }

    public void HideBanner()
    {
        bannersHidden++;
        Debug.Log("ad: banner hidden");
    }
}
