// Stand-in for the AdColony SDK: a zone's video is available once configured; a shown video is printed and
// reported finished.
using System;
using System.Collections.Generic;

public static class AdColony
{
    static readonly HashSet<string> zones = new HashSet<string>();

    public static Action<bool> OnVideoFinished;

    public static void Configure(string appVersion, string appId, params string[] zoneIds) => zones.UnionWith(zoneIds);

    public static bool IsVideoAvailable(string zoneId) => zones.Contains(zoneId);

    public static void ShowVideoAd(string zoneId)
    {
        Console.WriteLine("AdColony: video ad");
        OnVideoFinished?.Invoke(true);
    }
}
