// Stand-ins for the ad plug-ins (Unity Ads, the AdMob plug-in's AdsManager and the game's
// CallUnityAd helper): ad services are not rebuilt here, so they show no ad and print that they
// were called.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string appId)
        {
            Console.WriteLine("[ad stand-in] Unity Ads initialized with " + appId + "; no ad is shown");
        }
    }
}

public static class AdsManager
{
    public static void LoadAdmobInterstitial()
    {
        Console.WriteLine("[ad stand-in] AdMob interstitial: load");
    }

    public static void CancelAdmobInterstitial()
    {
        Console.WriteLine("[ad stand-in] AdMob interstitial: cancel");
    }

    public static void ShowAdmobInterstitial()
    {
        Console.WriteLine("[ad stand-in] AdMob interstitial: show (no ad is shown)");
    }
}

public static class CallUnityAd
{
    public static void showUnityAd()
    {
        Console.WriteLine("[ad stand-in] Unity ad: show (no ad is shown)");
    }
}
