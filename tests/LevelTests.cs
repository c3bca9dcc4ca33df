/*
 * Plays a level through the HostTest helpers and checks what results. StartLevel loads a level.
 * Run feeds scripted waits, clicks, moves and collisions and returns a log that is searched for
 * sound events. Get and Shown then read scene objects. Static flags on GameController and Counter
 * outlive a test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : HostTest
{
    [Fact]
    public void LevelStartsItsOpeningAndTimer()
    {
        // Every flag is forced true first, so the next assertion proves StartLevel clears each one
        // and did not simply find it false.
        GameController.isPaused = GameController.isGameover = Counter.Complete = Counter.IsCameraAnimated = true;
        StartLevel(1);
        Assert.False(GameController.isPaused || GameController.isGameover || Counter.Complete || Counter.IsCameraAnimated);
        AudioSource track = Get<AudioSource>("Main Camera");
        Assert.True(track.isPlaying && track.loop);
        Assert.Equal("GP", track.clip.name);
        Assert.Equal("l1", Get<SpriteRenderer>("Names").sprite.name);
        Assert.Equal("100", Get<TextMesh>("TimerDisplay").text);

        // The countdown starts at 100 and reads 98 after 2.5 seconds, by which time the level-name
        // sprite has slid to x 7.06.
        Run("wait 2.5");
        Assert.Equal(7.06f, GameObject.Find("Names").transform.position.x, 2);
        Assert.Equal("98", Get<TextMesh>("TimerDisplay").text);
        // At 8.1 seconds in total the name is at x 20.9, and the camera is still animating toward
        // (0, 5, 40) even though the police car was moved.
        Run("wait 2.6", "move PoliceCar 0 0 50", "wait 3");
        Assert.Equal(20.9f, GameObject.Find("Names").transform.position.x, 2);
        Assert.True(Counter.IsCameraAnimated);
        Vector3 camera = GameObject.Find("Main Camera").transform.position;
        Assert.True((camera - new Vector3(0, 5, 40)).magnitude < 0.5f, camera.ToString());
    }

    [Fact]
    public void PauseStopsTimeUntilResumed()
    {
        StartLevel(1);
        Run("click Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PauseDialog"));
        Assert.False(Shown("MapCamera"));
        Run("click Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PauseDialog"));
        Assert.True(Shown("MapCamera"));

        // Once a game-over message is up, Pause no longer opens its dialog.
        Get<GameController>("Main Camera").GameOverMessage(1);
        Run("click Pause");
        Assert.False(Shown("PauseDialog"));
    }

    [Fact]
    public void TimeUpShowsTheThiefEscaped()
    {
        PlayerPrefs.SetInt("Score", 2500);
        StartLevel(1);
        // The fail sound is logged when the 100 seconds run out, but the result dialog appears
        // only two seconds later.
        Assert.Contains("sound: Fail", Run("wait 100"));
        Assert.False(Shown("GameDialog"));
        Run("wait 2");
        Assert.Equal("ThiefEscaped", Get<SpriteRenderer>("GameDialog").sprite.name);
        Assert.Equal("100 Sec", Get<TextMesh>("TimeScore").text);
        Assert.Equal("2500", Get<TextMesh>("MoneyScore").text);
        Assert.False(Shown("Next"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void ThreeHitsOnTheThiefWinTheLevel()
    {
        // Winning level 1 with one level unlocked raises the count to 2.
        PlayerPrefs.SetInt("levels", 1);
        StartLevel(1);
        Assert.Contains("sound: Win", WinLevel());
        Assert.True(Counter.Complete);
        Assert.Equal("1000", Get<TextMesh>("MoneyScore").text);
        Assert.Equal(2, PlayerPrefs.GetInt("levels"));
        Assert.True(Shown("Next"));
        Assert.Equal(0f, Time.timeScale);
    }

    /// <summary>
    /// Rows trace the unlock rule: level 1 with 3 unlocked stays at 3, level 10 with 10 goes to 11,
    /// and level 20 with 20 goes to 21 but hides Next. Each row's stored 500 plus the 1000 award
    /// reads 1500.
    /// </summary>
    [Theory]
    [InlineData(1, 3, 3, true)]
    [InlineData(10, 10, 11, true)]
    [InlineData(20, 20, 21, false)]
    public void WinUnlocksOnlyPastTheNewestAndOffersNextBeforeTheLast(int level, int unlocked, int unlockedAfter, bool next)
    {
        PlayerPrefs.SetInt("levels", unlocked);
        PlayerPrefs.SetInt("Score", 500);
        StartLevel(level);
        WinLevel();
        Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("levels"));
        Assert.Equal(next, Shown("Next"));
        Assert.Equal("1500", Get<TextMesh>("MoneyScore").text);
    }

    [Fact]
    public void HitsDuringTheOpeningOrHeldDoNotCount()
    {
        StartLevel(1);
        // The first collision falls inside the opening and two later ones are back to back, and
        // this sequence never completes the level.
        Run("collide PoliceCar Thief", "wait 5.5", "collide PoliceCar Thief", "collide PoliceCar Thief", "wait 2.5", "collide PoliceCar Thief", "wait 5");
        Assert.False(Counter.Complete);
        Assert.False(Shown("GameDialog"));
    }

    [Fact]
    public void ElevenHitsOnTrafficKillACivilian()
    {
        StartLevel(1);
        // Ten traffic collisions leave the health bar at 0.1, and the eleventh sounds the fail and
        // later shows the civilian-killed dialog.
        for (int i = 0; i < 10; i++)
        {
            Run("collide PoliceCar TrafficCar");
        }
        Run("wait 2.1");
        Assert.Equal(0.1f, Get<Scrollbar>("HealthBar").size, 3);
        Assert.Contains("sound: Fail", Run("collide PoliceCar TrafficCar", "wait 2.1"));
        Run("wait 2");
        Assert.Equal("CivilianKilled", Get<SpriteRenderer>("GameDialog").sprite.name);
        Assert.False(Shown("Next"));
    }

    [Fact]
    public void SirenAndInsideCameraAnswerOnlyInLivePlay()
    {
        StartLevel(1);
        AudioSource siren = Get<AudioSource>("PoliceCar");
        Run("click Siren", "click CameraButton");
        Assert.False(siren.isPlaying);
        Assert.False(Shown("InsideCamera"));

        Run("wait 5", "click Siren", "wait 0.5");
        Assert.True(siren.isPlaying);
        // Exactly one of the red and blue lights is on at the sampled moment.
        Assert.NotEqual(Get<Light>("RedLight").enabled, Get<Light>("BlueLight").enabled);
        Run("click CameraButton");
        Assert.True(Shown("InsideCamera"));

        // Clicks made while paused are ignored, so both keep their state after Resume.
        Run("click Pause", "click Siren", "click CameraButton", "click Resume");
        Assert.True(siren.isPlaying);
        Assert.True(Shown("InsideCamera"));
        Run("click Siren", "click CameraButton");
        Assert.False(siren.isPlaying || Get<Light>("RedLight").enabled || Get<Light>("BlueLight").enabled);
        Assert.False(Shown("InsideCamera"));
    }

    [Fact]
    public void TimerLeavesOutPausesAndResetsWhenMovedOutOfRange()
    {
        StartLevel(1);
        // A 2-second pause adds nothing to elapsed time. Increment 0.5 takes 0.5 off elapsed and
        // Decrement 0.25 puts 0.25 back.
        Timer timer = Get<Timer>("TimerGame");
        Run("wait 1");
        float before = timer.GetElapsedSeconds();
        timer.pause();
        Run("wait 2");
        timer.resume();
        Assert.Equal(before, timer.GetElapsedSeconds(), 2);
        timer.Increment(0.5f);
        Assert.Equal(before - 0.5f, timer.GetElapsedSeconds(), 2);
        timer.Decrement(0.25f);
        Assert.Equal(before - 0.25f, timer.GetElapsedSeconds(), 2);
        // Out of range, elapsed resets: Increment 100 gives 0, not a negative value, and Decrement
        // 5 from there gives 5.
        timer.Increment(100f);
        Assert.Equal(0f, timer.GetElapsedSeconds(), 2);
        timer.Decrement(5f);
        Assert.Equal(5f, timer.GetElapsedSeconds(), 2);
    }
}
