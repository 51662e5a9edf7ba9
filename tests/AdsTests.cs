using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AdsTests
{
    /// <summary>
    /// Starts the first scene's ad setup and returns what the given calls print.
    /// </summary>
    static string Ads(Action calls, bool removeAds = false)
    {
        Play.Start();
        PlayerPrefs.SetInt("RemoveAds", removeAds ? 1 : 0);
        return Play.Printed(calls);
    }

    [Fact]
    public void InterstitialComesFromThePriorityNetworkThenTheWrittenOrder()
    {
        Assert.Equal("Chartboost: interstitial ad\n", Ads(() => AdsNetwork.ShowNonIncentiveAd("chartboost", true, true, true, true, true)));
        Assert.Equal("AdColony: video ad\n", Ads(() => AdsNetwork.ShowNonIncentiveAd("adcolony", true, true, true, true, true)));
        Assert.Equal("StartApp: interstitial ad\n", Ads(() => AdsNetwork.ShowNonIncentiveAd("admob", false, false, true, true, true)));
        Assert.Equal("Chartboost: interstitial ad\n", Ads(() => AdsNetwork.ShowNonIncentiveAd("unity", false, false, false, true, true)));
        Assert.Equal("", Ads(() => AdsNetwork.ShowNonIncentiveAd("facebook", true, true, true, true, true)));
        Assert.Equal("", Ads(() => AdsNetwork.ShowNonIncentiveAd("unity", true, true, true, true, true), removeAds: true));
    }
}
