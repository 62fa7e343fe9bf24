// Stand-ins for the ad services, not rebuilds of them: Unity Ads (Advertisement, and the
// UnityAdsHelper that comes with the ad maker's sample) and AdMob. No ad is fetched: an ad
// "shows" at once by printing a line, and a video finishes.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Ads: video " + (placementId ?? "default") + " shown");
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

public static class UnityAdsHelper
{
    static bool initialized;

    public static void Initialize() => initialized = true;

    public static bool IsReady(string zoneId) => initialized;
}

namespace GoogleAdsmo
{
    public static class AdmobControll
    {
        public static void loadInterstitial() => Debug.Log("AdMob: interstitial loaded");

        public static void ShowInterstitial() => Debug.Log("AdMob: interstitial shown");
    }
}
