// Stand-in for the AdMob ads plugin: each call writes a line to standard output and shows nothing.
using System;

public static class AdmobAds
{
    public static bool showOnGameLevel;

    public static void ShowInterstitial() { Console.WriteLine("Ad: show interstitial"); }
    public static void RequestInterstitial() { Console.WriteLine("Ad: request interstitial"); }
    public static void HideAd() { Console.WriteLine("Ad: hide"); }
}
