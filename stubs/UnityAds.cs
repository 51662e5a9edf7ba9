// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): ready once initialised; a shown ad is
// printed, and a shown placement reports itself finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static bool isSupported => true;

        public static void Initialize(string gameId) => initialized = true;

        public static bool IsReady(string placementId = null) => initialized;

        public static void Show() => Console.WriteLine("Unity Ads: video ad");

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Unity Ads: " + placementId + " ad");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
