// Stand-ins for the outside services that the scripts call: the two ad networks and the phone's share
// sheet. No ad is loaded or shown and nothing is sent; each call prints what it stands for.
using System;

public class GoogleAdsManager
{
    public static GoogleAdsManager Instance = new GoogleAdsManager();
    public void ShowInterstitial() { Console.WriteLine("Interstitial ad shown"); }
}

public class UnityAdsManager
{
    public static UnityAdsManager Instance = new UnityAdsManager();
    public bool isVideoReady = true;
    public bool isWatched;

    /// <summary>Plays the rewarded video through; the scripts clear isWatched once they give the reward.</summary>
    public void ShowUnityRewardedVideoAd()
    {
        Console.WriteLine("Rewarded video played");
        isWatched = true;
    }
}

public static class SocialNetworks
{
    public static void ShareURL(string text, string url) { Console.WriteLine("Shared: " + text + " " + url); }
}
