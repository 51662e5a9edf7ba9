// Stand-in for the Chartboost SDK (ChartboostSDK): ads are ready once cached for a location; a shown ad is
// printed, and a rewarded video reports itself completed.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation HomeScreen = new CBLocation();
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();

        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void cacheInterstitial(CBLocation location) => interstitials.Add(location);

        public static void cacheRewardedVideo(CBLocation location) => rewardedVideos.Add(location);

        public static bool hasInterstitial(CBLocation location) => interstitials.Contains(location);

        public static bool hasRewardedVideo(CBLocation location) => rewardedVideos.Contains(location);

        public static void showInterstitial(CBLocation location) => Console.WriteLine("Chartboost: interstitial ad");

        public static void showRewardedVideo(CBLocation location)
        {
            Console.WriteLine("Chartboost: rewarded video ad");
            didCompleteRewardedVideo?.Invoke(location, 1);
        }
    }
}
