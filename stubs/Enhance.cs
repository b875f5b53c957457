// Stand-in for the ad SDK, not the SDK: there is no ad network here, so no ad is ever ready or
// shown; each request writes one line saying what was asked.
using UnityEngine;

public static class Enhance
{
    public static bool IsInterstitialReady(string placement = "default") => false;

    public static void ShowInterstitialAd(string placement = "default") =>
        Engine.Write("ad: interstitial asked for (" + placement + "), none shown");

    public static void ServiceTermsOptOut() => Engine.Write("ad: service terms opted out");
}
