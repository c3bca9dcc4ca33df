using UnityEngine;

/// <summary>
/// The game's ad and contact settings. The values are placeholders, to be replaced by the
/// publisher's own before a release.
/// </summary>
public class AdNetworkID_Android
{
    public const string FLURRY_ID = "XXXXXXXXXXXXXXXXXXXX";
    public const string EMAIL_SUBJECT = "Game Feedback";
    public const string PACKAGE_NAME = "com.example.chasegame";
    public const string EMAIL_VERSION = "1.0";
    public const string EMAIL_ID = "support@example.com";
    public const string MORE_APPS_URL = "market://search?q=pub:Example";

    /// <summary>Readies the interstitials that the game shows later.</summary>
    public static void LoadAdNetworks()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AdMob.requestInterstitial();
            ChartboostSDK.CBExternal.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        }
    }

    /// <summary>Shows the main menu's ad.</summary>
    public static void loadMainMenu()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
        }
    }
}
