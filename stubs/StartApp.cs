// Stand-in for the StartApp SDK (StartApp.StartAppWrapper): an interstitial loads when asked and tells its
// listener; a back ad loads when asked and is spent by the back key; the splash shows once after init.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public interface AdEventListener
        {
            void onReceiveAd();
            void onFailedToReceiveAd();
        }

        public enum BannerType { AUTOMATIC }

        public enum BannerPosition { TOP }

        static bool splashShown;
        static bool backAdLoaded;

        public static void init() => splashShown = false;

        public static void loadAd(AdEventListener listener) => listener.onReceiveAd();

        public static void loadAd() => backAdLoaded = true;

        public static void showAd() => Console.WriteLine("StartApp: interstitial ad");

        /// <summary>
        /// Shows the loaded back ad and spends it; false when there is none.
        /// </summary>
        public static bool onBackPressed(string gameObjectName)
        {
            if (!backAdLoaded)
            {
                return false;
            }
            Console.WriteLine("StartApp: back ad");
            backAdLoaded = false;
            return true;
        }

        public static void showSplash()
        {
            if (!splashShown)
            {
                Console.WriteLine("StartApp: splash ad");
                splashShown = true;
            }
        }

        public static void addBanner(BannerType type, BannerPosition position) => Console.WriteLine("StartApp: banner shown");

        public static void removeBanner() => Console.WriteLine("StartApp: banner removed");
    }
}
