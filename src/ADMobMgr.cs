/*
 * Loads one Google Mobile Ads interstitial when the object wakes, and shows it on request only
 * once the ad reports that it has loaded.
 */
using System;

using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using GoogleMobileAds.Api;

/// <summary>
/// Passing true makes any reference to this class a compile error.
/// </summary>
[Obsolete("Not used anymore",true)]
public class ADMobMgr : SingletonMono<ADMobMgr>
{
    const string AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    InterstitialAd interstitial;
    public void Show()
    {
        if (interstitial.IsLoaded()) {
            interstitial.Show();
        }
    }
    void Request()
    {
        interstitial = new InterstitialAd(AD_UNIT_ID);
        AdRequest request = new AdRequest.Builder()
            .Build();
        interstitial.LoadAd(request);
    }
    void Awake()
    {
        Request();
    }
}
