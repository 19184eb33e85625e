/*
 * Checks the main menu, the achievements screen and how-to-play through Session scripts, while
 * MenuRuleTests starts the menu in-process and reads statics. The stored Against the Clock best
 * decides the dialog, the personal best shown, the Lazy Mode lock and the start speed. A Session
 * can Play again, keeping the preferences the earlier run saved.
 */
using System.Linq;
using Xunit;

/// <summary>The main menu, achievements and how-to-play screens, played through the example.</summary>
public class MenuTests
{
    [Fact]
    public void TheMenuShowsTheStoredBestAfterASecondAndAHalfWithItsDialog()
    {
        // At 1.2 s the first dialog is up but no best yet. By 1.7 s the best shows with a
        // thousands separator. A best of 12345 also stores both tips as skipped.
        var run = new Session().Stored("HighScoreAgaistTheClock", 12345).Play("wait 1.2", "screen", "wait 0.5", "screen");

        Assert.Contains("image dialog1", run.Screens[0]);
        Assert.DoesNotContain("image dialog2", run.Screens[0]);
        Assert.DoesNotContain("image PersonalBest", run.Screens[0]);
        Assert.Contains("image PersonalBest", run.Screens[1]);
        Assert.Contains("text PersonalBestTxt: Personal Best", run.Screens[1]);
        Assert.Contains("12,345", run.Screens[1]);
        Assert.Equal("true", run.Saved("skipTip17"));
        Assert.Equal("true", run.Saved("skipTip18"));
    }

    [Fact]
    public void ALowBestShowsTheOtherDialogAndNoBest()
    {
        // A best of 4999 shows the other dialog and stores no tip-skip key, so Saved returns null.
        var run = new Session().Stored("HighScoreAgaistTheClock", 4999).Play("wait 2", "screen");

        Assert.Contains("image dialog2", run.LastScreen);
        Assert.DoesNotContain("image dialog1", run.LastScreen);
        Assert.Null(run.Saved("skipTip17"));
    }

    [Fact]
    public void MusicSoundAndVibrateToggleAndHoldInTheNextRun()
    {
        var run = new Session().Play("screen", "click Music", "click Sound", "click Vibrate", "screen");

        Assert.Contains("image MusicOn", run.Screens[0]);
        Assert.Contains("image SoundOn", run.Screens[0]);
        Assert.Contains("image VibrateOn", run.Screens[0]);
        Assert.Contains("sound: music", run.Output);
        Assert.Contains("image MusicOff", run.LastScreen);
        Assert.Contains("image SoundOff", run.LastScreen);
        Assert.Contains("image VibrateOff", run.LastScreen);
        Assert.Equal("0", run.Saved("Music"));
        Assert.Equal("0", run.Saved("Sound"));
        Assert.Equal("0", run.Saved("Vibrate"));

        // The second run captures its own screens, and all three toggles start Off as saved.
        run.Play("screen", "click Music", "screen");

        Assert.Contains("image MusicOff", run.Screens[0]);
        Assert.Contains("image SoundOff", run.Screens[0]);
        Assert.Contains("image VibrateOff", run.Screens[0]);
        Assert.Contains("image MusicOn", run.LastScreen);
        // With music saved as off, the only sound logged is the music turned back on.
        Assert.Equal("sound: music", run.Output.Split('\n').Single(l => l.StartsWith("sound")));
    }

    [Fact]
    public void LazyModeIsLockedUntilTheBestIsOverTenThousand()
    {
        // A best of exactly 10000 still locks Lazy Mode, so the click finds no button. 10001 opens
        // it.
        var locked = new Session().Stored("HighScoreAgaistTheClock", 10000).Play("click LazyMode", "screen");

        Assert.Contains("no button to press: LazyMode", locked.Output);
        Assert.Contains("button LazyMode (locked)", locked.LastScreen);
        Assert.Contains("image NewGame", locked.LastScreen);

        var open = new Session().Stored("HighScoreAgaistTheClock", 10001).Play("screen");

        Assert.Contains("button LazyMode", open.LastScreen);
        Assert.DoesNotContain("button LazyMode (locked)", open.LastScreen);
    }

    [Fact]
    public void EscapeAsksBeforeExitAndExitYesEndsTheRun()
    {
        // Three screen commands but only two captures: ExitYes ends the run before the last one.
        var run = new Session().Play("key escape", "screen", "click ExitNo", "screen", "key escape", "click ExitYes", "screen");

        Assert.Contains("image ConfirmExit", run.Screens[0]);
        Assert.Contains("text exit_question: Do you really want to exit?", run.Screens[0]);
        Assert.DoesNotContain("image ConfirmExit", run.Screens[1]);
        Assert.Equal(2, run.Screens.Count);
    }

    [Fact]
    public void TheAchievementsScreenShowsWhatIsEarnedAndReturnsToTheMenu()
    {
        // A stored "true" shows the earned _a image, and "false" shows the plain one. Escape 0.05
        // s after opening the achievements screen returns to the menu.
        var run = new Session().Stored("Der Bomber", "true").Stored("Paint Job", "false")
            .Play("click Achievements", "wait 0.05", "key escape", "screen", "click Achievements", "screen", "click Back", "screen");

        Assert.Contains("image NewGame", run.Screens[0]);
        Assert.Contains("image Der_Bomber_00_a", run.Screens[1]);
        Assert.DoesNotContain("image Der_Bomber_00", run.Screens[1]);
        Assert.Contains("image Paint_Job_01", run.Screens[1]);
        Assert.DoesNotContain("image Paint_Job_01_a", run.Screens[1]);
        Assert.Contains("image NewGame", run.Screens[2]);
        // Visiting the achievements screen twice does not start the menu music again.
        Assert.Equal("sound: music", run.Output.Split('\n').Single(l => l.StartsWith("sound")));
    }

    [Fact]
    public void HowToPlayTurnsItsPagesAndReturnsToTheMenu()
    {
        // The arrows step from page1 to page3 and are hidden at each end. After Left back to
        // page2, Previous shows Page4 and Next shows Page1. Back and escape both return to the
        // menu.
        var run = new Session().Play("click HowToPlay", "screen", "click Right", "screen", "click Right", "screen",
            "click Left", "screen", "click Previous", "screen", "click Next", "screen", "click Back", "screen",
            "click HowToPlay", "key escape", "screen");

        string[] first = run.Screens[0], second = run.Screens[1], third = run.Screens[2];
        Assert.Contains("image page1", first);
        Assert.DoesNotContain("button Left", first);
        Assert.Contains("button Right", first);
        Assert.Contains("image page2", second);
        Assert.Contains("button Left", second);
        Assert.Contains("image page3", third);
        Assert.DoesNotContain("button Right", third);
        Assert.Contains("image page2", run.Screens[3]);
        Assert.Contains("text Page4: Page4", run.Screens[4]);
        Assert.Contains("text Page1: Page1", run.Screens[5]);
        Assert.Contains("image NewGame", run.Screens[6]);
        Assert.Contains("image NewGame", run.Screens[7]);
    }

    [Fact]
    public void EveryScreenRunsWithoutAnError()
    {
        // AddItem on the achievements screen adds a cloned Item, and the whole run must log no
        // error.
        var run = new Session().Stored("HighScoreAgaistTheClock", 20000).Play("wait 10", "click Achievements", "click AddItem",
            "screen", "click Back", "click HowToPlay", "click Next", "wait 1", "click Back", "wait 3", "screen");

        Assert.Equal("", run.Errors);
        Assert.Contains("image PersonalBest", run.LastScreen);
        Assert.Contains("text Item(Clone): Item", run.Screens[0]);
    }
}

/// <summary>The menu's rules, in this process.</summary>
public class MenuRuleTests
{
    [Fact]
    public void TheStartSpeedFollowsTheBestByTier()
    {
        // The start speed depends on the best: 4999 gives 2, 5000 and 10000 give 2.5, and 10001
        // gives 3.
        foreach (var (best, speed) in new[] { (4999, 2f), (5000, 2.5f), (10000, 2.5f), (10001, 3f) })
        {
            new Session().Stored("HighScoreAgaistTheClock", best).Start();
            Assert.Equal(speed, MainMenu.startSpeed);
        }
    }

    [Fact]
    public void OneMusicPlayerIsKeptAcrossScenes()
    {
        // After a trip to the achievements screen and back, the same MusicController remains, the
        // only one, still playing.
        new Session().Start();
        MusicController first = MusicController.Instance;

        StandIn.Host.Click("Achievements");
        StandIn.Host.Frames(3);
        StandIn.Host.Click("Back");
        StandIn.Host.Frames(3);

        Assert.Same(first, MusicController.Instance);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<MusicController>());
        Assert.True(first.GetComponent<UnityEngine.AudioSource>().isPlaying);
    }
}
