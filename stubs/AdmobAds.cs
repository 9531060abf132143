// Stand-in for the AdMob ad service's receiver on the menu scene's "admob" object: it only
// records the calls that reach it; no ad is requested or shown.
using System.Collections.Generic;
using UnityEngine;

public class AdmobAds : MonoBehaviour
{
    /// <summary>The messages received, in order.</summary>
    public List<string> Calls { get; } = new List<string>();
    void RequestInterstitial() { Calls.Add("RequestInterstitial"); }
    void ShowInterstitial() { Calls.Add("ShowInterstitial"); }
}
