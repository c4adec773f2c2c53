/*
 * Checks the single rules behind the jobs, each over several cases. The rules cover the timer for
 * every level, which clear opens the next level, when a roll-over fails, that the fail ad comes
 * once, escape in the menu and in a level, when purchase buttons hide, and how each odd level's
 * route hands control along its vehicles. Prefs set before a command or a new Player stand for
 * earlier progress or purchases.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, related cases grouped.</summary>
public class RuleTests : PlayerTest
{
    [Fact]
    public void EachLevelHasItsTimerAndOneOutsideOneToFifteenKeepsItsOwn()
    {
        // Expected seconds for levels 1 to 15, in order.
        int[] timers = { 60, 75, 60, 75, 90, 100, 60, 90, 100, 150, 90, 100, 60, 150, 90 };
        PlayerPrefs.SetInt("levels", 15);
        Run("click play\nlevel 1");
        for (int level = 1; level <= 15; level++)
        {
            // Setting the static level and restarting stands for choosing that level without level
            // selection.
            MainMenu.Level = level;
            Assert.Equal(timers[level - 1].ToString(), Shown("timer", "restart"));
        }
        // Level 16 has no entry and gets 100, not level 15's 90.
        MainMenu.Level = 16;
        Assert.Equal("100", Shown("timer", "restart"));
    }

    /// <summary>
    /// Level 1 is won through its two parking points and level 2 at its end point. The pref rises
    /// by one only when the cleared level equals it, as in (2, 2) going to 3. In (1, 3) it stays at
    /// 3.
    /// </summary>
    [Theory]
    [InlineData(1, 1, "enter CarParkingPoint\nwait 3\nenter CarParkingPoint2", 2)]
    [InlineData(1, 3, "enter CarParkingPoint\nwait 3\nenter CarParkingPoint2", 3)]
    [InlineData(2, 2, "enter EndPoint", 3)]
    [InlineData(2, 5, "enter EndPoint", 5)]
    public void ClearingTheHighestOpenLevelOpensTheNextOnly(int level, int open, string route, int opened)
    {
        PlayerPrefs.SetInt("levels", open);
        Run("click play\nlevel " + level + "\n" + route + "\nwait 3");
        Assert.True(Active("GameComplete"));
        Assert.Equal(opened + ", music: 0", Shown("levels"));
    }

    /// <summary>
    /// Tips of 100 and 300 both count as rolled over, and a tip of 0 does not.
    /// </summary>
    [Theory]
    [InlineData(100, true)]
    [InlineData(300, true)]
    [InlineData(0, false)]
    public void TruckFailsOnlyWhenRolledOver(int roll, bool fails)
    {
        Run("click play\nlevel 1\ntip " + roll + "\nwait 1");
        Assert.Equal(fails, Active("GameFailed"));
    }

    [Fact]
    public void FailPanelAndItsAdComeOnceHoweverManyFailsAreQueued()
    {
        // Two seconds spent rolled over still print the fail ad exactly once.
        string printed = Run("click play\nlevel 1\ntip 100\nwait 2");
        Assert.Single(Regex.Matches(printed, "ad: ShowUnityHeyzappAdmobstartapp"));
    }

    [Fact]
    public void EscapeInTheMenuLeavesLevelSelectionAndShowsNoAdOnceAdsAreRemoved()
    {
        // With removeads set, escape takes level selection back to the menu. A second escape opens
        // the exit panel without the splash ad.
        PlayerPrefs.SetInt("removeads", 1);
        Assert.StartsWith("MenuPenal", Shown("active", "click play\nkey escape"));
        Assert.DoesNotContain("ad:", Run("key escape"));
        Assert.True(Active("ExitPenal"));
    }

    [Fact]
    public void EscapeInALevelTogglesThePausePanelWithoutStoppingTime()
    {
        // Escape opens the pause panel but leaves time scale at 1, so 1.5 seconds still count the
        // timer from 60 to 58.
        Run("click play\nlevel 1\nkey escape");
        Assert.True(Active("GamePause"));
        Assert.Equal("1", Shown("timeScale"));
        Assert.Equal("58", Shown("timer", "wait 1.5"));
    }

    [Theory]
    [InlineData("removeads", 1, "inapp[0]")]
    [InlineData("levels", 15, "inapp[1]")]
    public void PurchaseButtonIsHiddenWhenBoughtOrAllLevelsAreOpen(string pref, int value, string button)
    {
        PlayerPrefs.SetInt(pref, value);
        // A new Player reads the prefs at start, so bought ad removal hides inapp[0] and fifteen
        // open levels hide inapp[1].
        game = new Player();
        Assert.False(Active(button));
    }

    [Theory]
    [InlineData(1, "car[1]")]
    [InlineData(3, "car[8]")]
    [InlineData(5, "car[4]")]
    [InlineData(7, "car[11]")]
    [InlineData(9, "car[17]")]
    [InlineData(11, "car[18]")]
    [InlineData(13, "car[23]")]
    [InlineData(15, "car[27]")]
    public void EachOddLevelsRouteEndsWithTheWinPanelAndOnlyTheLastVehicleInControl(int level, string last)
    {
        // Each odd level visits its parking points in order with three seconds each. The named
        // vehicle must end up holding both control and the camera.
        PlayerPrefs.SetInt("levels", 15);
        Run("click play\nlevel " + level);
        foreach (string point in new[] { "CarParkingPoint", "CarParkingPoint2", "CarParkingPoint2a", "CarParkingPoint3" })
        {
            Run("enter " + point + "\nwait 3");
            // Routes differ in length, so the remaining points are skipped once the level is won.
            if (Active("GameComplete"))
            {
                break;
            }
        }
        Assert.True(Active("GameComplete"));
        Assert.Equal(last, Shown("control"));
        Assert.Equal(last, Shown("camera"));
    }
}
