/*
 * Tests the tip windows and the stored skipTip flags, partly by running the game as a separate
 * process with piped commands and reading its screen listings and saved prefs, partly by starting
 * the scenes in this process to set static state directly. A session without TipsSkipped sees
 * every tip, so the first-run chain appears; TipsSkipped with numbers leaves only those tips to
 * appear. A dismissed tip is saved as skipTipN with the value true, which a later run over the
 * same prefs file and UserPrefs.doShowTip both read.
 */
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The first-run tutorial, the mid-game tips and the stored tip flags.</summary>
public class TipsTests
{
    [Fact]
    public void TheFirstRunOpensWithTheWelcomeChainAndADismissedTipNeverComesBack()
    {
        // Screens[n] is the listing of the (n+1)th screen command, so the indices below follow the
        // screen commands in this list.
        var run = new Session().Play("click NewGame", "wait 1", "screen", "tap BlockBlue", "screen", "click Ok", "screen",
            "click Ok", "screen", "click Ok", "wait 1", "screen", "tap BlockBlue", "wait 1", "screen");

        Assert.Contains("image Welcome", run.Screens[0]);
        Assert.Contains("text Score: 0", run.Screens[1]);
        Assert.Contains("image BoostMeter", run.Screens[2]);
        Assert.Contains("image Timer", run.Screens[3]);
        Assert.Contains("image timePointer", run.Screens[3]);
        Assert.DoesNotContain("image Tutorial", run.Screens[4]);
        Assert.Contains("text Message_Down: Tap on a block to start!", run.Screens[4]);
        Assert.Contains("text Score: 10", run.Screens[5]);
        Assert.Equal("true", run.Saved("skipTip5"));

        // The second Play reuses the same prefs file, so the saved flags keep the tutorial away.
        run.Play("click NewGame", "wait 1", "screen");
        Assert.DoesNotContain("image Tutorial", run.LastScreen);
    }

    [Fact]
    public void SkipEndsTheChainAndSkipsEveryTipButAdvanceAndExpert()
    {
        var run = new Session().Play("click NewGame", "wait 1", "click Skip", "wait 1", "tap BlockRed", "screen");

        Assert.DoesNotContain("image Tutorial", run.LastScreen);
        // After Skip, tapping a red cell shows a warning instead of a tip.
        Assert.Contains("image warn1: warn", run.LastScreen);
        // Skip stores tip 4 but never writes tips 17 and 18.
        Assert.Equal("true", run.Saved("skipTip4"));
        Assert.Null(run.Saved("skipTip17"));
        Assert.Null(run.Saved("skipTip18"));
    }

    [Fact]
    public void TheBalloonTutorialBringsInItsNextBalloonAndClosesWithSkipAll()
    {
        // TutorialOK swaps Ballon1 for Ballon2; TutorialSkipAll closes the balloons and saves
        // skipTip0.
        var run = new Session().Play("click NewGame", "wait 1", "screen", "click TutorialOK", "screen", "click TutorialSkipAll", "wait 1", "screen");

        Assert.Contains("image Ballon1", run.Screens[0]);
        Assert.DoesNotContain("image Ballon2", run.Screens[0]);
        Assert.Contains("image Ballon2", run.Screens[1]);
        Assert.DoesNotContain("button TutorialOK", run.Screens[2]);
        Assert.DoesNotContain("image Ballon2", run.Screens[2]);
        Assert.Equal("true", run.Saved("skipTip0"));
    }

    [Fact]
    public void SkipAllAtTheBoostMeterBalloonPutsTheBoostPadBack()
    {
        var run = new Session().StartRound();
        for (int i = 1; i <= 3; i++)
        {
            run.Do("click TutorialOK");
            // Where the balloon's force would carry it; the stand-in moves nothing by physics.
            GameObject.Find("Ballon" + i).transform.localPosition = new Vector3(-1500, 0, 0);
            run.Do("wait 0.05");
        }
        run.Do("click TutorialOK");
        Image pad = GameObject.Find("boostPad").GetComponent<Image>();
        // At the fourth TutorialOK the boost pad shows main-boost-col; SkipAll sets main-boost
        // back.
        Assert.Equal("main-boost-col", pad.overrideSprite.name);

        run.Do("click TutorialSkipAll");
        Assert.Equal("main-boost", pad.overrideSprite.name);
    }

    [Fact]
    public void MidGameTipsPausePlayUntilOkAndAddTheirTimeToThePause()
    {
        // Only tips 4, 6, 17 and 18 are left, so these taps and scores reach them in turn.
        var run = new Session().TipsSkipped(4, 6, 17, 18).StartRound().Tap(Board.Cell("BlockBlue"));
        float paused = MainMenu.totalPauseTime;

        run.Tap(Board.Cell("BlockRed"));
        float clock = MainMenu.timeAgainstTheClock;
        run.Do("wait 2", "screen");
        Assert.Contains("image Red", run.LastScreen);
        Assert.Equal(clock, MainMenu.timeAgainstTheClock);
        run.Do("click Ok", "wait 0.5");
        // The two seconds spent in the tip window are added to totalPauseTime, while the clock
        // stood still.
        Assert.Equal(paused + 2, MainMenu.totalPauseTime, 1);
        Assert.True(MainMenu.timeAgainstTheClock < clock);

        // Count 49 plus one blue tap brings the Level tip; score 4995 plus one tap, and later
        // 10001 plus one, bring Advance with start speed 2.5 and Expert with 3.
        Scoring.count = 49;
        run.Tap(Board.Cell("BlockBlue"));
        Assert.Contains("image Level", run.Do("screen").LastScreen);
        Assert.True(MainMenu.showTipsWindowPowerUp);
        run.Do("click Ok", "wait 0.5");

        Scoring.score = 4995;
        run.Tap(Board.Cell("BlockBlue"));
        Assert.Contains("image Advance", run.Do("screen").LastScreen);
        run.Do("click Ok", "wait 0.5");
        Assert.Equal(2.5f, MainMenu.startSpeed);
        Scoring.score = 10001;
        run.Tap(Board.Cell("BlockBlue"));
        Assert.Contains("image Expert", run.Do("screen").LastScreen);
        run.Do("click Ok", "wait 0.5");
        Assert.Equal(3f, MainMenu.startSpeed);
        Assert.False(MainMenu.showTipsWindowPowerUp);
        // All four tips are now marked as seen.
        Assert.All(new[] { 4, 6, 17, 18 }, tip => Assert.False(UserPrefs.doShowTip(tip)));
    }

    [Fact]
    public void ThePowersTipsComeAfterThirtySecondsAndWhenAPowerFirstReachesTheTopRow()
    {
        // A LazyMode round in which only tips 2, 3 and 16 remain.
        var run = new Session().TipsSkipped(2, 3, 16).Stored("HighScoreAgaistTheClock", 20000).StartRound("LazyMode").Tap(Board.Cell("BlockBlue"));
        var seen = new System.Collections.Generic.List<string>();
        // Records which of the two power tips was on screen and closes it; with no tip window open
        // it does nothing.
        void Dismiss()
        {
            if (!MainMenu.showTipsWindowPowerUp) return;
            seen.AddRange(run.Do("screen").LastScreen.Where(l => l == "image Swipe" || l == "image Powers"));
            run.Do("click Ok", "wait 0.3");
        }
        // Forty one-second steps, holding the bar at 0.3, outlast thirty seconds of play even
        // after the pause time is taken off.
        for (int i = 0; i < 40; i++)
        {
            Board.Bar(0.3f);
            Host.Seconds(1);
            Dismiss();
        }
        Assert.Contains("image Swipe", seen);
        Assert.True(MainMenu.timeBeforePause - MainMenu.totalPauseTime > 30f);

        Group power = null;
        // Up to 600 frames: the first cell seen between heights 4.2 and 5 becomes a slow power if
        // it is neutral, so the Powers tip can appear when it reaches the top row.
        for (int i = 0; i < 600 && !seen.Contains("image Powers"); i++)
        {
            Host.Frame();
            power = power ?? Object.FindObjectsOfType<Group>().FirstOrDefault(g => g.transform.position.y > 4.2f && g.transform.position.y < 5f);
            if (power != null && power.name == "BlockNeutral") power.setBlockProperties(3);
            Dismiss();
        }
        Assert.Contains("image Powers", seen);

        // Three warnings bring the Emergency tip; Ok lets emergency mode begin.
        Scoring.currentWarns = 3;
        run.Do("wait 0.1", "screen");
        Assert.Contains("image Emergency", run.LastScreen);
        run.Do("click Ok");
        Assert.True(MainMenu.isEmergencyMode);
        Assert.All(new[] { 2, 3, 16 }, tip => Assert.False(UserPrefs.doShowTip(tip)));
    }

    [Fact]
    public void TheTipFlagsFollowWhatIsStored()
    {
        string prefs = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".prefs");
        // The stored values true and yes both mark a tip seen, false leaves it shown, and tip 3
        // has no entry and is shown.
        File.WriteAllText(prefs, "s\tskipTip0\ttrue\ns\tskipTip1\tfalse\ns\tskipTip2\tyes\n");
        System.Environment.SetEnvironmentVariable("PLAYER_PREFS", prefs);

        UserPrefs.loadTips();
        Assert.False(UserPrefs.doShowTip(0));
        Assert.True(UserPrefs.doShowTip(1));
        Assert.False(UserPrefs.doShowTip(2));
        Assert.True(UserPrefs.doShowTip(3));
        // Tips 19 and -1 report false.
        Assert.False(UserPrefs.doShowTip(19));
        Assert.False(UserPrefs.doShowTip(-1));

        // skipAllTips marks tips 0 to 16 as seen and leaves 17 and 18, as Skip did in the run
        // above.
        UserPrefs.skipAllTips();
        Assert.All(Enumerable.Range(0, 17), tip => Assert.False(UserPrefs.doShowTip(tip)));
        Assert.True(UserPrefs.doShowTip(17));
        Assert.True(UserPrefs.doShowTip(18));
    }
}
