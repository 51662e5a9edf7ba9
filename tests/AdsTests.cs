using System;
using System.IO;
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
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        EngineHost.Start(new[] { "InGame_Advert" }, index =>
        {
            new GameObject("UserPreferences").AddComponent<UserPreferences>();
            new GameObject("AdsNetwork").AddComponent<AdsNetwork>();
        });
        PlayerPrefs.SetInt("RemoveAds", removeAds ? 1 : 0);
        output.GetStringBuilder().Clear();
        calls();
        return output.ToString();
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
