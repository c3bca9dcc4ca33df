// Stand-in for the LeadBolt plug-in (not its code): no ad is fetched or shown; each call prints itself.
using System;

public static class LeadBoltWrapper
{
    public static void LoadInterstitial() { Console.WriteLine("ad: LeadBoltWrapper.LoadInterstitial"); }
    public static void LoadAlert() { Console.WriteLine("ad: LeadBoltWrapper.LoadAlert"); }
}
