// Stand-in for the AdMob plug-in (not its code): no ad is fetched or shown; each call prints itself.
using System;

public static class AdMob
{
    public static void requestInterstitial() { Console.WriteLine("ad: AdMob.requestInterstitial"); }
    public static void showInterstitial() { Console.WriteLine("ad: AdMob.showInterstitial"); }
}
