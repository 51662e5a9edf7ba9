// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): banners print what is done with them; an
// interstitial is ready once loaded, and showing it prints, spends it and closes it.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdSize { Banner }

    public enum AdPosition { Top }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) => Console.WriteLine("AdMob: banner loaded");

        public void Show() => Console.WriteLine("AdMob: banner shown");

        public void Hide() => Console.WriteLine("AdMob: banner hidden");

        public void Destroy() => Console.WriteLine("AdMob: banner destroyed");
    }

    public class InterstitialAd
    {
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Console.WriteLine("AdMob: interstitial ad");
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() => loaded = false;
    }
}
