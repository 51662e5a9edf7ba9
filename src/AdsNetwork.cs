/*
 * Wraps five ad networks (Unity Ads, AdMob, StartApp, Chartboost, AdColony) behind static calls
 * that other scripts make from scene code. Start on a scene instance initializes the SDKs and
 * preloads an AdMob banner and interstitial, a StartApp interstitial, and a Chartboost
 * interstitial and rewarded video. The handles and load flags live in static fields, so later
 * calls need no instance. ShowNonIncentiveAd picks one ready interstitial by a priority order.
 * ShowIncentiveAd plays a rewarded video from Unity Ads or Chartboost, and a completed view raises
 * the static IncentiveAdReward event. A nonzero PlayerPrefs "RemoveAds" suppresses the banner,
 * splash and interstitial paths but not rewarded videos.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using StartApp;
using ChartboostSDK;

public class AdsNetwork : MonoBehaviour
{

    public delegate void AdReward ();
    /// <summary>
    /// Raised with no arguments when a Unity Ads rewarded video reports Finished or Chartboost
    /// reports a completed rewarded video. It is static, so listeners subscribe on the class, and
    /// the null checks before raising skip it when nobody listens.
    /// </summary>
    public static event AdReward IncentiveAdReward;

    /// <summary>
    /// Stays null when "RemoveAds" is set, and the static banner calls below then do nothing.
    /// </summary>
    private static BannerView bannerView;
    /// <summary>
    /// Replaced by a fresh instance each time one closes, so ShowNonIncentiveAd checks IsLoaded on
    /// the current instance.
    /// </summary>
    private static InterstitialAd admobInterstitial;
    /// <summary>
    /// Bridges StartApp load callbacks into the static isStartappInterstitialLoaded flag.
    /// </summary>
    public class StartappAdEventListener : StartAppWrapper.AdEventListener
    {
        public void onReceiveAd()
        {
            isStartappInterstitialLoaded = true;
        }

        public void onFailedToReceiveAd()
        {

        }
    }

    /// <summary>
    /// One shared listener instance, passed to every StartApp load request.
    /// </summary>
    static StartappAdEventListener startappAdEventListener = new StartappAdEventListener();
    /// <summary>
    /// Set true only by the listener's onReceiveAd and cleared right after a StartApp interstitial
    /// is shown, so StartApp is offered again only after the next load reports success.
    /// </summary>
    static bool isStartappInterstitialLoaded = false;

    /// <summary>
    /// Sets up every network when this component's first frame runs; StartAppWrapper.init comes
    /// before the StartApp interstitial load that depends on it.
    /// </summary>
    void Start()
    {
        InitializeUnityAdvertisement();
        LoadAdmobBanner();
        LoadAdmobInterstitial();
        InitializeStartappSDK();
        LoadStartappInterstitial();
        SetupChartboostDelegate();
        CacheChartboostInterstitial();
        CacheChartboostRewardedVideo();
        ConfigureAdcolony();
    }

    void OnGUI()
    {
        ShowStartappSplash();
    }

    private void InitializeUnityAdvertisement()
    {
        // Skips Unity Ads initialization on platforms the SDK does not support.
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(UserPreferences.unityGameId);
        }
    }

    private void LoadAdmobBanner()
    {
        // RemoveAds is read with a default of 0, so a fresh install gets the banner request.
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            bannerView = new BannerView(UserPreferences.admobBannerId, AdSize.Banner, AdPosition.Top);
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }
    }

    public static void ShowAdmobBanner()
    {
        bannerView?.Show();
    }

    public static void HideAdmobBanner()
    {
        bannerView?.Hide();
    }

    public static void DestroyAdmobBanner()
    {
        bannerView?.Destroy();
    }

    private void LoadAdmobInterstitial()
    {
        // Each call builds a new interstitial with the configured id and starts its load
        // immediately; the close handler is attached to this new instance.
        admobInterstitial = new InterstitialAd(UserPreferences.admobInterstitialId);
        AdRequest request = new AdRequest.Builder().Build();
        admobInterstitial.LoadAd(request);
        admobInterstitial.OnAdClosed += HandleAdmobInterstitialOnAdClosed;
    }

    /// <summary>
    /// AdMob interstitials are single-use, so the closed one is destroyed and a new one loaded in
    /// its place, keeping one preloaded for the next ShowNonIncentiveAd.
    /// </summary>
    private void HandleAdmobInterstitialOnAdClosed(object sender, EventArgs args)
    {
        admobInterstitial.Destroy();
        LoadAdmobInterstitial();
    }

    private void InitializeStartappSDK()
    {
        StartAppWrapper.init();
    }

    private void LoadStartappBanner()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.TOP);
        }
    }

    public static void RemoveStartappBanner()
    {
        StartAppWrapper.removeBanner();
    }

    /// <summary>
    /// The splash is requested only while RemoveAds is 0.
    /// </summary>
    private void ShowStartappSplash()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            StartAppWrapper.showSplash();
        }
    }

    /// <summary>
    /// Static so ShowNonIncentiveAd can request the next StartApp interstitial right after showing
    /// one; the shared listener sets the loaded flag when it arrives.
    /// </summary>
    private static void LoadStartappInterstitial()
    {
        StartAppWrapper.loadAd(startappAdEventListener);
    }

    private void SetupChartboostDelegate()
    {
        // Routes completed rewarded videos at any Chartboost location to
        // HandleChartboostVideoReward.
        Chartboost.didCompleteRewardedVideo += HandleChartboostVideoReward;
    }

    private void CacheChartboostInterstitial()
    {
        // Both caches use the HomeScreen location, which is also the only location checked and
        // shown elsewhere in this class.
        Chartboost.cacheInterstitial(CBLocation.HomeScreen);
    }

    private void CacheChartboostRewardedVideo()
    {
        Chartboost.cacheRewardedVideo(CBLocation.HomeScreen);
    }

    private void ConfigureAdcolony()
    {
        AdColony.Configure(
            "version:1.0,store:google",
            UserPreferences.adcolonyAppId,
            UserPreferences.adcolonyZoneId
        );
        // Plain assignment, so it replaces any earlier OnVideoFinished handler.
        AdColony.OnVideoFinished = HandleAdcolonyVideoReward;
    }

    /// <summary>
    /// Shows at most one interstitial. The network named by priority is tried first, then the
    /// others in the fixed order unity, admob, startapp, chartboost, adcolony, skipping any whose
    /// flag is false or that has nothing ready. Example: priority "chartboost", no cached
    /// Chartboost interstitial, Unity Ads not ready and an AdMob interstitial loaded, so AdMob is
    /// shown. A priority matching none of the five names shows nothing, and a null priority throws
    /// on Equals.
    /// </summary>
    public static void ShowNonIncentiveAd(string priority, bool unity, bool admob, bool startapp, bool chartboost, bool adcolony)
    {
        // A nonzero RemoveAds skips every interstitial, whatever the priority.
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (priority.Equals("unity"))
            {
                if (unity && Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else if (admob && admobInterstitial.IsLoaded())
                {
                    admobInterstitial.Show();
                }
                else if (startapp && isStartappInterstitialLoaded)
                {
                    StartAppWrapper.showAd();
                    // The flag is cleared before the reload is requested, so if the reload fails
                    // StartApp stays unavailable instead of offering the ad already shown.
                    isStartappInterstitialLoaded = false;
                    LoadStartappInterstitial();
                }
                else if (chartboost && Chartboost.hasInterstitial(CBLocation.HomeScreen))
                {
                    Chartboost.showInterstitial(CBLocation.HomeScreen);
                }
                else if (adcolony && AdColony.IsVideoAvailable(UserPreferences.adcolonyZoneId))
                {
                    // AdColony availability is checked per configured zone, and the same zone id
                    // is shown.
                    AdColony.ShowVideoAd(UserPreferences.adcolonyZoneId);
                }
            }
            else if (priority.Equals("admob"))
            {
                if (admob && admobInterstitial.IsLoaded())
                {
                    admobInterstitial.Show();
                }
                else if (unity && Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else if (startapp && isStartappInterstitialLoaded)
                {
                    StartAppWrapper.showAd();
                    isStartappInterstitialLoaded = false;
                    LoadStartappInterstitial();
                }
                else if (chartboost && Chartboost.hasInterstitial(CBLocation.HomeScreen))
                {
                    Chartboost.showInterstitial(CBLocation.HomeScreen);
                }
                else if (adcolony && AdColony.IsVideoAvailable(UserPreferences.adcolonyZoneId))
                {
                    AdColony.ShowVideoAd(UserPreferences.adcolonyZoneId);
                }
            }
            else if (priority.Equals("startapp"))
            {
                if (startapp && isStartappInterstitialLoaded)
                {
                    StartAppWrapper.showAd();
                    isStartappInterstitialLoaded = false;
                    LoadStartappInterstitial();
                }
                else if (unity && Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else if (admob && admobInterstitial.IsLoaded())
                {
                    admobInterstitial.Show();
                }
                else if (chartboost && Chartboost.hasInterstitial(CBLocation.HomeScreen))
                {
                    Chartboost.showInterstitial(CBLocation.HomeScreen);
                }
                else if (adcolony && AdColony.IsVideoAvailable(UserPreferences.adcolonyZoneId))
                {
                    AdColony.ShowVideoAd(UserPreferences.adcolonyZoneId);
                }
            }
            else if (priority.Equals("chartboost"))
            {
                if (chartboost && Chartboost.hasInterstitial(CBLocation.HomeScreen))
                {
                    Chartboost.showInterstitial(CBLocation.HomeScreen);
                }
                else if (unity && Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else if (admob && admobInterstitial.IsLoaded())
                {
                    admobInterstitial.Show();
                }
                else if (startapp && isStartappInterstitialLoaded)
                {
                    StartAppWrapper.showAd();
                    isStartappInterstitialLoaded = false;
                    LoadStartappInterstitial();
                }
                else if (adcolony && AdColony.IsVideoAvailable(UserPreferences.adcolonyZoneId))
                {
                    AdColony.ShowVideoAd(UserPreferences.adcolonyZoneId);
                }
            }
            else if (priority.Equals("adcolony"))
            {
                if (adcolony && AdColony.IsVideoAvailable(UserPreferences.adcolonyZoneId))
                {
                    AdColony.ShowVideoAd(UserPreferences.adcolonyZoneId);
                }
                else if (unity && Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else if (admob && admobInterstitial.IsLoaded())
                {
                    admobInterstitial.Show();
                }
                else if (startapp && isStartappInterstitialLoaded)
                {
                    StartAppWrapper.showAd();
                    isStartappInterstitialLoaded = false;
                    LoadStartappInterstitial();
                }
                else if (chartboost && Chartboost.hasInterstitial(CBLocation.HomeScreen))
                {
                    Chartboost.showInterstitial(CBLocation.HomeScreen);
                }
            }
        }
    }

    /// <summary>
    /// Rewarded path, not gated by RemoveAds. Only "unity" and "chartboost" are recognised, each
    /// falling back to the other, and any other priority shows nothing. Unity Ads uses the
    /// "rewardedVideo" placement with a result callback. Chartboost's reward arrives through the
    /// delegate attached in SetupChartboostDelegate.
    /// </summary>
    public static void ShowIncentiveAd(string priority)
    {
        if (priority.Equals("unity"))
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions { resultCallback = HandleUnityAdvertisementReward };
                Advertisement.Show("rewardedVideo", options);
            }
            else if (Chartboost.hasRewardedVideo(CBLocation.HomeScreen))
            {
                Chartboost.showRewardedVideo(CBLocation.HomeScreen);
            }
        }
        else if (priority.Equals("chartboost"))
        {
            if (Chartboost.hasRewardedVideo(CBLocation.HomeScreen))
            {
                Chartboost.showRewardedVideo(CBLocation.HomeScreen);
            }
            else if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions { resultCallback = HandleUnityAdvertisementReward };
                Advertisement.Show("rewardedVideo", options);
            }
        }
    }

    /// <summary>
    /// Only a Finished result grants the reward; Skipped and Failed fall through the switch without
    /// raising the event.
    /// </summary>
    private static void HandleUnityAdvertisementReward(ShowResult showResult)
    {
        switch (showResult)
        {
            case ShowResult.Finished:
                if(IncentiveAdReward != null)
                {
                    IncentiveAdReward();
                }
                break;
        }
    }

    /// <summary>
    /// Location and reward amount are ignored; every completed Chartboost rewarded video raises the
    /// same parameterless event.
    /// </summary>
    private static void HandleChartboostVideoReward(CBLocation location, int reward)
    {
        if (IncentiveAdReward != null)
        {
            IncentiveAdReward();
        }
    }

    private void HandleAdcolonyVideoReward(bool ad_was_shown)
    {

    }
}
