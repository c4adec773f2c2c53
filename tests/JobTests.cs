using UnityEngine;
using Xunit;

/// <summary>One test a job, through the player's scenes and commands.</summary>
public class JobTests : PlayerTest
{
    [Fact]
    public void MenuOpensWithTheSavedStateOnAFirstRun()
    {
        // On a first run the unlocked-level pref reads 1 and the music pref 0, which the music
        // test below shows means music on.
        Assert.Equal("1, music: 0", Shown("levels"));
        Assert.Equal("MenuPenal, musicOn, inapp[0], inapp[1]", Shown("active"));
        Assert.Equal("False", Shown("audio paused"));
    }

    [Fact]
    public void MenuButtonsSwitchPanelsOpenLinksAndQuit()
    {
        Assert.Contains("LevelSelection1", Shown("active", "click play"));
        // Going back from level selection to the menu shows the top banner again.
        Assert.Contains("ad: ShowBannerAtTop", Run("click back"));
        Assert.True(Active("MenuPenal"));
        // Exit opens the confirm panel, and no returns to the menu.
        Assert.StartsWith("ExitPenal", Shown("active", "click exit"));
        Assert.StartsWith("MenuPenal", Shown("active", "click no"));
        // Rate-us and the two other game buttons each print one store link. Carriage returns are
        // stripped so the check holds with either line ending.
        Assert.Equal("url: https://play.google.com/store/apps/details?id=com.example.gameone\n"
            + "url: https://play.google.com/store/apps/details?id=com.example.gametwo\n"
            + "url: https://play.google.com/store/apps/details?id=com.example.gamethree\n",
            Run("click rateus\nclick Add11\nclick Add22").Replace("\r", ""));
        // Home on level selection returns to the menu with the music toggle still shown as on.
        Assert.StartsWith("MenuPenal, musicOn", Shown("active", "click play\nclick Home"));
        // Clicking yes sets Engine.quit.
        Run("click yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapeInTheMenuWalksBackWithTheSplashAd()
    {
        // Escape in the menu shows the splash ad and opens the exit panel, and a second escape
        // closes it.
        Assert.Contains("ad: ShowStartappSplash", Run("key escape"));
        Assert.StartsWith("ExitPenal", Shown("active"));
        Assert.StartsWith("MenuPenal", Shown("active", "key escape"));
    }

    [Fact]
    public void MusicToggleIsSavedWithZeroForOnAndReadOnTheNextStart()
    {
        // Muting flips the pref to 1, so 0 means on, and pauses audio with it.
        Assert.Equal("1, music: 1", Shown("levels", "click music"));
        Assert.Equal("True", Shown("audio paused"));
        // A new Player stands for the next start: it reads the saved 1 back, shows the off icon
        // and keeps audio paused. The next click saves 0 again.
        game = new Player();
        Assert.True(Active("musicOff"));
        Assert.Equal("True", Shown("audio paused"));
        Assert.Equal("1, music: 0", Shown("levels", "click music"));
    }

    [Fact]
    public void OnlyUnlockedLevelsCanBeChosen()
    {
        // The menu shows no level buttons, and level selection keeps level 2 locked while the pref
        // opens only level 1. Neither choice leaves the Menu scene.
        Assert.Contains("level 1 is not shown", Run("level 1"));
        Assert.Contains("level 2 is locked", Run("click play\nlevel 2"));
        Assert.Equal("Menu", Shown("scene"));
    }

    [Fact]
    public void ChoosingALevelLoadsItsTimerAndItsStartAndEnd()
    {
        // Level 1 starts with 60 seconds in the GamePlay scene, with only its own start and end
        // objects active.
        Assert.Equal("60", Shown("timer", "click play\nlevel 1"));
        Assert.Equal("GamePlay", Shown("scene"));
        Assert.True(Active("LevelStart1") && Active("LevelEnd1") && !Active("LevelStart2"));
    }

    [Fact]
    public void CountdownFailsTheLevelAtZero()
    {
        // After 30 of the 60 seconds the level still runs. At 61 seconds the timer has passed
        // zero, so the fail panel replaces the HUD, an ad shows and time scale drops to 0.
        Assert.Equal("30", Shown("timer", "click play\nlevel 1\nwait 30"));
        Assert.False(Active("GameFailed"));
        string printed = Run("wait 31");
        Assert.Contains("ad: ShowUnityHeyzappAdmobstartapp", printed);
        Assert.True(Active("GameFailed") && !Active("HUD"));
        Assert.Equal("0", Shown("timeScale"));
    }

    [Fact]
    public void TruckRolledOverFailsTheLevel()
    {
        // A tip of 100 counts as rolled over, and one second later the fail panel is up.
        Run("click play\nlevel 1\ntip 100\nwait 1");
        Assert.True(Active("GameFailed"));
    }

    [Fact]
    public void PauseResumeEscapePausePanelRestartHomeAndNext()
    {
        // The second waited before pausing takes the timer from 60 to 59. The second waited while
        // paused leaves it at 59, because pausing sets time scale to 0.
        Run("click play\nlevel 1\nwait 1");
        Assert.Contains("ad: ShowUnityHeyzappAdmobstartapp", Run("pause"));
        Assert.True(Active("GamePause") && !Active("pauseButton"));
        Assert.Equal("0", Shown("timeScale"));
        Assert.Equal("59", Shown("timer", "wait 1"));
        Assert.Equal("1", Shown("timeScale", "resume"));
        Assert.True(Active("pauseButton") && !Active("GamePause"));
        // Escape toggles the pause panel and pauses audio, and even after a pause it puts time
        // scale back to 1.
        Assert.Equal("True", Shown("audio paused", "key escape"));
        Assert.True(Active("GamePause"));
        Assert.Equal("False", Shown("audio paused", "key escape"));
        Assert.Equal("1", Shown("timeScale", "pause\nkey escape"));
        // The pause-panel command shows the panel with an ad and hides the HUD.
        Assert.Contains("ad: ShowUnityHeyzappAdmobstartapp", Run("pausepanel"));
        Assert.True(Active("GamePause") && !Active("HUD"));
        // Restart reloads the full 60 seconds, home returns to the menu, and next after level 1
        // lands on level selection. Choosing level 1 again prints adsLoading.
        Assert.Equal("60", Shown("timer", "restart"));
        Assert.Equal("MenuPenal, musicOn, inapp[0], inapp[1]", Shown("active", "home"));
        Assert.Equal("LevelSelection1, musicOn, inapp[0], inapp[1]", Shown("active", "click play\nlevel 1\nnext"));
        Assert.Contains("adsLoading", Run("level 1"));
    }

    [Fact]
    public void ControlSwitchCyclesNoneSteeringTilt()
    {
        Run("click play\nlevel 1");
        // Each controls command steps the two flags from steering on, to tilt on, to both off.
        Assert.Equal("True, isTilt: False", Shown("isStaring", "controls"));
        Assert.Equal("False, isTilt: True", Shown("isStaring", "controls"));
        Assert.Equal("False, isTilt: False", Shown("isStaring", "controls"));
    }

    [Fact]
    public void ParkingPointsHandThePlayerOnAndMoveCameraAndMarkers()
    {
        // Opening five levels lets level 5 be chosen, and it starts with car[2] in control.
        PlayerPrefs.SetInt("levels", 5);
        Assert.Equal("car[2]", Shown("control", "click play\nlevel 5"));
        // The first parking point moves both camera and control to car[3] and swaps the parking
        // markers. The second moves the camera to car[20] and brings up the level's bike objects.
        Assert.Equal("car[3]", Shown("camera", "enter CarParkingPoint"));
        Assert.Equal("car[3]", Shown("control"));
        Assert.True(Active("Parking5b") && !Active("Parking5a") && Active("BikeControls"));
        Assert.Equal("car[20]", Shown("camera", "enter CarParkingPoint2"));
        Assert.True(Active("Parking5c") && Active("Bike2Cont5") && Active("RCCBike5"));
    }

    [Fact]
    public void EndPointCompletesTheLevelWithTheWinPanelThenTheAdAndFrozenTime()
    {
        PlayerPrefs.SetInt("levels", 2);
        // The win panel replaces the HUD at once, but the ad is held back: there is none at 1.1
        // seconds and one by 1.4, and then time stops. Clearing level 2 with two levels open
        // raises the pref to 3.
        string printed = Run("click play\nlevel 2\nenter EndPoint\nwait 1.1");
        Assert.True(Active("GameComplete") && !Active("HUD"));
        Assert.DoesNotContain("ad:", printed);
        Assert.Contains("ad: ShowUnityAdmobsatartapp", Run("wait 0.3"));
        Assert.Equal("0", Shown("timeScale"));
        Assert.Equal("3, music: 0", Shown("levels"));
        // 80 seconds outlast level 2's 75-second timer, yet no fail panel follows a win.
        Run("key escape\nwait 80");
        Assert.False(Active("GameFailed"));
    }

    [Fact]
    public void RearMirrorTurnsToFaceAwayFromItsTarget()
    {
        // The mirror stands 2 behind and 1 above the vehicle, so it looks back and a little up.
        Assert.Equal("(333.4, 180.0, 0.0)", Shown("mirror", "click play\nlevel 1"));
    }

    [Fact]
    public void GizmoDrawsItsRayAndCube()
    {
        // Both the white ray of length 0.5 and the cube of size 4 start at the same point.
        string printed = Run("click play\nlevel 1\ngizmos");
        Assert.Contains("gizmo: ray from (1.0, 2.0, 3.0) along (0.5, 0.0, 0.0), RGBA(1.000, 1.000, 1.000, 1.000)", printed);
        Assert.Contains("gizmo: cube at (1.0, 2.0, 3.0) size (4.0, 4.0, 4.0), RGBA(1.000, 1.000, 1.000, 1.000)", printed);
    }
}
