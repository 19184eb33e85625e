/*
 * Plays whole rounds through a Session script. Each command clicks a named button, taps a block of
 * a named kind, waits game seconds, presses a key, drops focus, or captures the screen as text
 * lines. Screens are collections matched line by line, while Output (sounds, vibration and "==
 * screen ==" markers) is one string matched by substring. Round puts the Against the Clock start,
 * click NewGame then wait 1, before the given commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A round of Against the Clock and of Lazy Mode, played through the example.</summary>
public class GameTests
{
    static readonly string[] AgainstTheClock = { "click NewGame", "wait 1" };

    /// <summary>
    /// For example, Round("tap BlockBlue", "screen") plays click NewGame, wait 1, tap BlockBlue,
    /// screen.
    /// </summary>
    static string[] Round(params string[] commands)
    {
        return AgainstTheClock.Concat(commands).ToArray();
    }

    static string[] Repeat(int times, params string[] commands)
    {
        // Flattens the group, so Repeat(2, "a", "b") gives a, b, a, b.
        return Enumerable.Repeat(commands, times).SelectMany(c => c).ToArray();
    }

    [Fact]
    public void AgainstTheClockLoadsTheGameWhileTheButtonDrainsAndLeavesTheMenuMusicBehind()
    {
        var run = new Session().TipsSkipped().Play("click NewGame", "screen", "wait 1", "screen", "wait 2", "click Pause", "click Menu", "click ExitYes", "wait 1");

        // Straight after the click the NewGame button shows a fill starting "0.", so it is
        // part-drained. A second later the round screen shows a full clock and an empty first
        // marker.
        Assert.Contains(run.Screens[0], l => l.StartsWith("image NewGame fill 0."));
        Assert.Contains("text Time: 60<color=#FFFFFF45>.00</color>", run.Screens[1]);
        Assert.Contains("image warn1: warnEmpty", run.Screens[1]);
        // Only whole "sound: music" lines are counted, so "sound: game music" does not match. The
        // menu music appears just twice in the whole run.
        Assert.Equal(new[] { "sound: music", "sound: music" }, run.Output.Split('\n').Where(l => l == "sound: music"));
    }

    [Fact]
    public void PlayStartsOnTheFirstTapOnABlockOnceHalfASecondHasPassed()
    {
        // The tap at 0.2 s comes too early: the score stays 0 and the start message stays up. The
        // tap after 1.2 s starts play.
        var run = new Session().TipsSkipped().Play("click NewGame", "wait 0.2", "tap BlockBlue", "screen", "wait 1", "screen",
            "tap BlockBlue", "wait 1", "screen");

        Assert.Contains("text Score: 0", run.Screens[0]);
        Assert.Contains("text Message_Down: Tap on a block to start!", run.Screens[0]);
        Assert.Contains("text Time: 60<color=#FFFFFF45>.00</color>", run.Screens[1]);
        // Splitting on the screen marker gives the output before, between and after the captures.
        // Game music first appears after the second screen, so only the later tap started it.
        string[] between = run.Output.Split("== screen ==");
        Assert.DoesNotContain("sound: game music", between[0] + between[1]);
        Assert.Contains("sound: game music", between[2]);
        Assert.Contains("text Score: 10", run.Screens[2]);
        Assert.Contains(run.Screens[2], l => l.StartsWith("text Time: 58<"));
    }

    [Fact]
    public void ABlueTapScoresShowsItsPointsAndCountsTowardTheLevel()
    {
        var run = new Session().TipsSkipped().Play(Round("tap BlockBlue", "screen"));

        Assert.Contains("sound: tapSound", run.Output);
        Assert.Contains("text Score: 10", run.LastScreen);
        Assert.Contains("text Points: +10", run.LastScreen);
        // One blue cell leaves 49 of the 50 needed for the next level.
        Assert.Contains("text BlueBloxText: 49", run.LastScreen);
        Assert.Contains("text Level: 1", run.LastScreen);
        Assert.Contains("text MultiPlier: ×1", run.LastScreen);
    }

    [Fact]
    public void ARedTapWarnsVibratesLightsAMarkerAndCostsTenSeconds()
    {
        var run = new Session().TipsSkipped().Play(Round("tap BlockRed", "screen"));

        // Vibration is logged on the line after the warning sound. With the Vibrate preference at
        // 0, the sound still plays but nothing vibrates.
        Assert.Contains("sound: warningSound\nvibrate", run.Output);
        Assert.Contains("image warn1: warn", run.LastScreen);
        Assert.Contains("image warn2: warnEmpty", run.LastScreen);
        Assert.Contains("text FlyingNumbers(Clone): -10", run.LastScreen);
        // 60 minus the ten-second penalty minus the fraction already run shows as 49.
        Assert.Contains(run.LastScreen, l => l.StartsWith("text Time: 49<"));

        var still = new Session().TipsSkipped().Stored("Vibrate", 0).Play(Round("tap BlockRed"));

        Assert.Contains("sound: warningSound", still.Output);
        Assert.DoesNotContain("vibrate", still.Output);
    }

    [Fact]
    public void TheThirdRedEndsTheRoundWithANewRecordAndRestartWaitsForItsLock()
    {
        // One blue tap scores 10 against a stored best of 5, so the round ends with a new record.
        var run = new Session().TipsSkipped().Stored("HighScoreAgaistTheClock", 5).Play(Round(
            "tap BlockBlue", "tap BlockRed", "wait 0.2", "tap BlockRed", "wait 0.2", "tap BlockRed", "screen",
            "wait 1", "screen", "click Restart", "wait 0.5", "screen", "click Restart", "screen"));

        // The Game Over text comes first. A second later the summary replaces it with NoLives and
        // Personal Best.
        Assert.Contains("text GameOverText: Game Over", run.Screens[0]);
        Assert.DoesNotContain("image NoLives", run.Screens[0]);
        Assert.DoesNotContain("text GameOverText: Game Over", run.Screens[1]);
        Assert.Contains("image NoLives", run.Screens[1]);
        Assert.DoesNotContain("image NoTime", run.Screens[1]);
        Assert.Contains("text PersonalBest: Personal Best!", run.Screens[1]);
        Assert.Contains(run.Screens[1], l => l.StartsWith("text timeSurvived: Survival Time 00:0"));
        // The first Restart, 0.5 s later, still leaves the summary up. The second one restarts
        // with empty markers and a full clock.
        Assert.Contains("image Confeti", run.Screens[2]);
        Assert.Contains("text Score: 10", run.Screens[2]);
        Assert.Contains("sound: gameOverSound", run.Output);
        Assert.Contains("sound: newRecordSound", run.Output);
        Assert.Equal("10", run.Saved("HighScoreAgaistTheClock"));
        Assert.Contains("image NoLives", run.Screens[2]);
        Assert.Contains("image warn1: warnEmpty", run.Screens[3]);
        Assert.Contains("text Time: 60<color=#FFFFFF45>.00</color>", run.Screens[3]);
    }

    [Fact]
    public void LazyModeEndsOnTheFourthRedAfterItsEmergencyAndKeepsABetterBest()
    {
        // Lazy Mode ends on the fourth red, after its emergency. The Lazy Mode best of 12345 beats
        // the round, so it is kept and shown with a thousands separator, and the Against the Clock
        // best is untouched.
        var run = new Session().TipsSkipped().Stored("HighScoreAgaistTheClock", 20000).Stored("HighScore", 12345).Play(
            "click LazyMode", "wait 1", "tap BlockRed", "wait 0.2", "tap BlockRed", "wait 0.2", "tap BlockRed", "screen",
            "wait 0.2", "tap BlockRed", "wait 1", "screen", "click Menu", "wait 1", "click Menu", "screen");

        Assert.Contains("text Time: ", run.Screens[0]);
        Assert.Contains(run.Screens[0], l => l.StartsWith("text Message_Down: Emergency State : "));
        Assert.Contains("sound: emergencySound", run.Output);
        Assert.Contains("image NoLives", run.Screens[1]);
        Assert.Contains("text PersonalBest: (Personal Best : 12,345)", run.Screens[1]);
        Assert.Equal("12345", run.Saved("HighScore"));
        Assert.Equal("20000", run.Saved("HighScoreAgaistTheClock"));
        Assert.Contains("image NewGame", run.Screens[2]);
    }

    [Fact]
    public void TheRoundEndsWhenTheClockRunsOut()
    {
        // Two reds cost twenty seconds. Then 200 blue taps, one every 0.25 s, run past a level-up
        // until the clock ends, with no errors logged.
        var run = new Session().TipsSkipped().Play(Round(new[] { "tap BlockRed", "wait 0.2", "tap BlockRed" }
            .Concat(Repeat(200, "tap BlockBlue", "wait 0.25")).Concat(new[] { "wait 1", "screen" }).ToArray()));

        Assert.Contains("text NoTime: Out of time", run.LastScreen);
        Assert.Contains("sound: leveUpSound", run.Output);
        Assert.Equal("", run.Errors);
    }

    [Fact]
    public void TheRoundEndsWhenTheBoostBarFills()
    {
        // One blue tap and then eight untouched seconds fill the boost bar. The summary gives six
        // seconds survived.
        var run = new Session().TipsSkipped().Play(Round("tap BlockBlue", "wait 8", "screen"));

        Assert.Contains("image NoBoost", run.LastScreen);
        Assert.Contains(run.LastScreen, l => l.StartsWith("text timeSurvived: Survival Time 00:06"));
    }

    [Fact]
    public void PauseStopsTheClockAndTheCellsUntilResumed()
    {
        // Pause freezes the clock and the block sprites across 2 s. Escape after Resume pauses
        // again with a later time, and losing focus pauses as well. Game music is logged three
        // times in all.
        var run = new Session().TipsSkipped().Play(Round("tap BlockBlue", "click Pause", "screen", "wait 2", "screen",
            "click Resume", "wait 1", "key escape", "screen", "key escape", "wait 1", "focus off", "screen"));

        string[] paused = run.Screens[0], later = run.Screens[1];
        Assert.Contains("image PauseGameScreen", paused);
        Assert.Equal(paused.Where(l => l.StartsWith("text Time") || l.StartsWith("sprite Block")), later.Where(l => l.StartsWith("text Time") || l.StartsWith("sprite Block")));
        Assert.Contains("image PauseGameScreen", run.Screens[2]);
        Assert.NotEqual(later.Single(l => l.StartsWith("text Time")), run.Screens[2].Single(l => l.StartsWith("text Time")));
        Assert.Contains("image PauseGameScreen", run.Screens[3]);
        Assert.Equal(3, run.Output.Split('\n').Count(l => l == "sound: game music"));
    }

    [Fact]
    public void RestartAndMenuDuringPlayAskFirst()
    {
        // Restart and Menu during a pause each ask first, and the Restart question hides Resume.
        // RestartYes gives a fresh round with score 0 and no pause screen, and ExitYes reaches the
        // menu.
        var run = new Session().TipsSkipped().Play(Round("tap BlockBlue", "click Pause", "click Restart", "screen",
            "click RestartNo", "screen", "click Restart", "click RestartYes", "wait 0.2", "screen",
            "wait 1", "tap BlockBlue", "click Pause", "click Menu", "screen", "click ExitNo", "click Menu", "click ExitYes", "screen"));

        Assert.Contains("image ConfirmRestart", run.Screens[0]);
        Assert.DoesNotContain("button Resume", run.Screens[0]);
        Assert.DoesNotContain("image ConfirmRestart", run.Screens[1]);
        Assert.Contains("button Resume", run.Screens[1]);
        Assert.Contains("text Score: 0", run.Screens[2]);
        Assert.DoesNotContain("image PauseGameScreen", run.Screens[2]);
        Assert.Contains("image ConfirmMenu", run.Screens[3]);
        Assert.Contains("image NewGame", run.Screens[4]);
    }

    [Fact]
    public void TheSoundButtonMutesAndUnmutesTheGame()
    {
        // Of three blue taps, only the ones before muting and after unmuting play a sound, so the
        // count is 2. The Sound preference ends as "1".
        var run = new Session().TipsSkipped().Play(Round("tap BlockBlue", "click Sound", "screen", "tap BlockBlue",
            "wait 0.2", "click Sound", "screen", "tap BlockBlue"));

        Assert.Contains("image Sound: mute", run.Screens[0]);
        Assert.Contains("image Sound: unMute", run.Screens[1]);
        Assert.Equal(2, run.Output.Split('\n').Count(l => l == "sound: tapSound"));
        Assert.Equal("1", run.Saved("Sound"));
    }

    [Fact]
    public void SoundTurnedOffInTheMenuKeepsTheGameSilent()
    {
        // Muting in the menu carries into the round, while scoring goes on as usual.
        var run = new Session().TipsSkipped().Play("click Sound", "click NewGame", "wait 1", "tap BlockBlue", "screen");

        Assert.Contains("image Sound: mute", run.LastScreen);
        Assert.DoesNotContain("sound: tapSound", run.Output);
        Assert.Contains("text Score: 10", run.LastScreen);
    }

    [Fact]
    public void EveryGameComponentRunsWithoutAnError()
    {
        // Runs both modes, pause, the emergency and a restart, and expects an empty error log.
        var run = new Session().TipsSkipped().Stored("HighScoreAgaistTheClock", 20000).Play(Round(
            "tap BlockBlue", "tap BlockRed", "wait 3", "tap BlockBlue", "click Pause", "wait 1", "click Resume", "wait 8",
            "click Menu", "click LazyMode", "wait 1", "tap BlockRed", "tap BlockRed", "wait 0.2", "tap BlockRed", "wait 12",
            "click Restart", "wait 2", "tap BlockBlue", "wait 1", "screen"));

        Assert.Equal("", run.Errors);
        Assert.Contains("text Score: 10", run.LastScreen);
    }
}
