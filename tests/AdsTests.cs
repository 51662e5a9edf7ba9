/*
 * Checks the ad layer: which network shows an interstitial for a preferred name and a set of
 * availability flags, that a watched rewarded video raises the reward event, the banner calls, and
 * the Escape flow in the first scene. Each test starts a fresh run through Play and compares the
 * console text printed while its calls run. Test parallelization is turned off because Play writes
 * through one shared StringWriter set as the global console output, and the checks read and write
 * static engine and ad state.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AdsTests
{
    /// <summary>
    /// Starts the first scene's ad setup and returns what the given calls print.
    /// </summary>
    static string Ads(Action calls, bool removeAds = false)
    {
        // The startup output is thrown away, because Printed clears the shared writer before
        // running the calls.
        Play.Start();
        // Set after Start, so scene startup always runs with ads enabled and only the given calls
        // see the chosen RemoveAds value.
        PlayerPrefs.SetInt("RemoveAds", removeAds ? 1 : 0);
        return Play.Printed(calls);
    }

    [Fact]
    public void TheFirstSceneSetsTheAccountAndStartsEveryNetwork()
    {
        string output = Play.Start("show");

        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.app", UserPreferences.rateUsLink);
        Assert.Equal("YOUR_ADMOB_INTERSTITIAL_ID", UserPreferences.admobInterstitialId);
        Assert.StartsWith("AdMob: banner loaded\nStartApp: splash ad\nScene 0: InGame_Advert", output);

        // With RemoveAds on, reloading scene 0 and running two frames must print nothing: no
        // banner load, no splash ad and no scene dump.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Assert.Equal("", Play.Printed(() =>
        {
            SceneManager.LoadScene(0);
            EngineHost.Frame();
            EngineHost.Frame();
        }));
    }

    [Fact]
    public void InterstitialComesFromThePriorityNetworkThenTheWrittenOrder()
    {
        // The first argument names the preferred network; the other rows show fallback. With admob
        // preferred and the first two flags false, StartApp prints; with unity preferred and three
        // flags false, Chartboost prints. An unrecognised name such as facebook prints nothing,
        // and RemoveAds suppresses the call entirely.
        Assert.Equal("Chartboost: interstitial ad\n", Ads(() => AdsNetwork.ShowNonIncentiveAd("chartboost", true, true, true, true, true)));
        Assert.Equal("AdColony: video ad\n", Ads(() => AdsNetwork.ShowNonIncentiveAd("adcolony", true, true, true, true, true)));
        Assert.Equal("StartApp: interstitial ad\n", Ads(() => AdsNetwork.ShowNonIncentiveAd("admob", false, false, true, true, true)));
        Assert.Equal("Chartboost: interstitial ad\n", Ads(() => AdsNetwork.ShowNonIncentiveAd("unity", false, false, false, true, true)));
        Assert.Equal("", Ads(() => AdsNetwork.ShowNonIncentiveAd("facebook", true, true, true, true, true)));
        Assert.Equal("", Ads(() => AdsNetwork.ShowNonIncentiveAd("unity", true, true, true, true, true), removeAds: true));
    }

    [Fact]
    public void AWatchedRewardedVideoGrantsTheReward()
    {
        int rewards = 0;
        // The counter handler is added to the static reward event and removed at the end, so later
        // tests do not count into it.
        AdsNetwork.AdReward reward = () => rewards++;
        AdsNetwork.IncentiveAdReward += reward;

        Assert.Equal("Unity Ads: rewardedVideo ad\n", Ads(() => AdsNetwork.ShowIncentiveAd("unity")));
        Assert.Equal(1, rewards);
        Assert.Equal("Chartboost: rewarded video ad\n", Ads(() => AdsNetwork.ShowIncentiveAd("chartboost")));
        // Only checks that at least one more reward fired after the Chartboost video, not the
        // exact count.
        Assert.True(rewards > 1);
        AdsNetwork.IncentiveAdReward -= reward;
    }

    [Fact]
    public void BannersShowHideAndGo()
    {
        Assert.Equal("AdMob: banner shown\nAdMob: banner hidden\nAdMob: banner destroyed\nStartApp: banner removed\n", Ads(() =>
        {
            AdsNetwork.ShowAdmobBanner();
            AdsNetwork.HideAdmobBanner();
            AdsNetwork.DestroyAdmobBanner();
            AdsNetwork.RemoveStartappBanner();
        }));

        Assert.Equal("", Ads(() =>
        {
            // A launch after ad removal was bought, which never made the banner.
            typeof(AdsNetwork).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // With no banner object, these three calls must neither throw nor print.
            AdsNetwork.ShowAdmobBanner();
            AdsNetwork.HideAdmobBanner();
            AdsNetwork.DestroyAdmobBanner();
        }, removeAds: true));
    }

    [Fact]
    public void EscapeShowsTheBackAdThenQuits()
    {
        // The first Escape shows only the StartApp back ad, once the startup banner and splash
        // lines are removed from the output.
        Assert.Equal("StartApp: back ad\n", Play.Start("key Escape").Replace("AdMob: banner loaded\nStartApp: splash ad\n", ""));
        // A second Escape quits instead; EngineHost.quit records that the quit happened.
        Assert.Equal("Application.Quit\n", Play.More("key Escape"));
        Assert.True(EngineHost.quit);
    }
}
