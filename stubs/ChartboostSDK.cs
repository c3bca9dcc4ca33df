// Stand-in for the Chartboost SDK (not its code): no ad is fetched or shown; each call prints itself.
using System;

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class CBExternal
    {
        public static void cacheInterstitial(CBLocation location) { Console.WriteLine("ad: Chartboost.cacheInterstitial " + location); }
        public static void showInterstitial(CBLocation location) { Console.WriteLine("ad: Chartboost.showInterstitial " + location); }
    }
}
