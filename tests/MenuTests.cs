/*
 * Drives the main menu, level picker and in-level dialogs with scripted Run commands. It then
 * checks logged service calls, the loaded scene index, button states and stored preferences. Scene
 * 0 is the menu and scene 1 the picker, and level n plays in scene n + 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void MainMenuStartsItsServicesAndAnswersItsButtons()
    {
        string start = Run("wait 0.1");
        Assert.Contains("ad: AdMob.requestInterstitial", start);
        Assert.Contains("flurry: onStartSession " + AdNetworkID_Android.FLURRY_ID, start);
        Assert.Contains("android: com.unity.exitdialog.MainActivity.CreateExitDialog()", start);

        Assert.Contains("android: com.oas.emailcompose.EmailActivity.sendEmail(" + AdNetworkID_Android.EMAIL_SUBJECT + ", "
            + AdNetworkID_Android.PACKAGE_NAME + ", " + AdNetworkID_Android.EMAIL_VERSION + ", " + AdNetworkID_Android.EMAIL_ID + ")", Run("click Feedback"));
        Assert.Contains("url: " + AdNetworkID_Android.MORE_APPS_URL, Run("click MoreApps"));
        // Escape shows the interstitial requested at startup along with the exit dialog.
        string back = Run("key Escape");
        Assert.Contains("ad: AdMob.showInterstitial", back);
        Assert.Contains("android: com.unity.exitdialog.MainActivity.ShowExitDialog()", back);

        Assert.Contains("flurry: onEndSession", Run("quit"));
        Run("click Play");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void RateDialogLocksTheMenuUntilRated()
    {
        // A stored rateus of 2 raises the rate dialog and disables Play, so clicking it leaves
        // scene 0. Rating writes 3 and closes the dialog.
        PlayerPrefs.SetInt("rateus", 2);
        Run("wait 0.1");
        Assert.True(Shown("RateDialog"));
        Assert.False(Get<Button>("Play").interactable);
        Assert.False(Get<Button>("MoreApps").interactable);
        Run("click Play");
        Assert.Equal(0, Application.loadedLevel);

        Assert.Contains("url: market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, Run("click Rate"));
        Assert.Equal(3, PlayerPrefs.GetInt("rateus"));
        Assert.False(Shown("RateDialog"));
        Assert.True(Get<Button>("Feedback").interactable);
    }

    [Fact]
    public void LevelPickerOpensUnlockedLevelsOnly()
    {
        // A first visit stores 1 unlocked level, so Level2 is drawn at half alpha.
        Run("click Play", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("levels"));
        Assert.Equal(0.5f, Get<SpriteRenderer>("Level2").color.a);
        Assert.Equal(1f, Get<SpriteRenderer>("Level1").color.a);
        Assert.True(Get<Animation>("Level1").isPlaying);

        Run("click Level2");
        Assert.True(Shown("LevelLocked"));
        // While LevelLocked is open, clicking Level1 only closes it and the picker stays loaded.
        Run("click Level1");
        Assert.False(Shown("LevelLocked"));
        Assert.Equal(1, Application.loadedLevel);

        // Back reaches the menu only after a delay of 0.4 to 0.6 seconds.
        Run("click Back", "wait 0.4");
        Assert.Equal(1, Application.loadedLevel);
        Run("wait 0.2");
        Assert.Equal(0, Application.loadedLevel);

        Run("click Play", "wait 0.1", "click Level1");
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void DialogsRestartGoOnAndReturnToTheMenu()
    {
        StartLevel(1);
        Run("wait 1", "click Pause", "click RestartDialog", "wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("100", Get<TextMesh>("TimerDisplay").text);

        WinLevel();
        Run("click Next", "wait 0.1");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);

        // Leaving through the pause dialog shows no rate dialog. Leaving the level-2 win dialog
        // shows it and locks Play until Dismiss.
        Run("click Pause", "click MainMenuDialog", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("RateDialog"));

        StartLevel(2);
        WinLevel();
        Run("click MainMenu", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shown("RateDialog"));
        Assert.False(Get<Button>("Play").interactable);
        Run("click Dismiss");
        Assert.False(Shown("RateDialog"));
        Assert.True(Get<Button>("Play").interactable);
    }

    [Fact]
    public void LayoutScalesToTheScreen()
    {
        Screen.SetResolution(1280, 720, true);
        Run("wait 0.1");
        // At 1280 by 720 the background x scale is 16 × 0.6 × 1280 / 720 ≈ 17.07.
        Assert.Equal(16f * 0.6f * 1280f / 720f, GameObject.Find("Background").transform.localScale.x, 3);

        StartLevel(1);
        Assert.Contains("gui LeftArrow (x:32, y:495, width:100, height:100)", Run("show"));
        Assert.Contains("gui Handbrake (x:1072, y:360, width:100, height:100)", Run("show"));
    }
}
