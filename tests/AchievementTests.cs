/*
 * Checks achievements and Lazy Mode's emergency state by driving a Session, either with scripted
 * commands or with fluent taps and direct writes to static game state. Each test then reads the
 * output log, captured screens, stored preferences and statics. InEmergency brings a Lazy Mode
 * round to its third warning. Earns probes one rule from an unearned state, and each test starts a
 * new Session before it touches the statics.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lazy Mode's emergency state and the achievements earned in play.</summary>
public class AchievementTests
{
    [Fact]
    public void AnAchievementEarnedInPlayIsShownStoredWithItsDateAndListedEarned()
    {
        // Three red taps 0.2 s apart earn Tap Out. The first screen, a second later, carries the
        // unlock message and a trophy sprite. The second screen, 1.5 s after that, has no trophy,
        // so the trophy is only shown for a while.
        var run = new Session().TipsSkipped().Play("click NewGame", "wait 1", "tap BlockRed", "wait 0.2", "tap BlockRed",
            "wait 0.2", "tap BlockRed", "wait 1", "screen", "wait 1.5", "screen", "click Menu", "click Achievements", "screen");

        Assert.Contains("sound: achievementSound", run.Output);
        Assert.Contains("text Message_Down: Achievement unlocked: Tap Out", run.Screens[0]);
        Assert.Contains(run.Screens[0], l => l.StartsWith("sprite Trophy"));
        Assert.DoesNotContain(run.Screens[1], l => l.StartsWith("sprite Trophy"));
        // The flag is stored as the string "true", and the date goes under the achievement name
        // with "Date" appended.
        Assert.Equal("true", run.Saved("Tap Out"));
        Assert.Equal(DateTime.Now.ToString("MM/dd/yyyy"), run.Saved("Tap OutDate"));
        // Screen lines are matched whole, so "image Tap_Out_02_a" present and "image Tap_Out_02"
        // absent means the earned image, with the _a suffix, is shown in place of the plain one.
        Assert.Contains("image Tap_Out_02_a", run.LastScreen);
        Assert.DoesNotContain("image Tap_Out_02", run.LastScreen);
    }

    /// <summary>A Lazy Mode round brought to its emergency by three red taps, the bar well below full.</summary>
    static Session InEmergency(Session run)
    {
        // A stored best of 20000 unlocks Lazy Mode, which stays locked up to 10000. The blue tap
        // starts play before the red taps.
        run.TipsSkipped().Stored("HighScoreAgaistTheClock", 20000).StartRound("LazyMode").Tap(Board.Cell("BlockBlue"));
        run.Tap(Board.Cell("BlockRed")).Do("wait 0.2").Tap(Board.Cell("BlockRed")).Do("wait 0.2").Tap(Board.Cell("BlockRed"));
        Board.Bar(0.3f);
        return run;
    }

    [Fact]
    public void LazyModesThirdWarningStartsTenSecondsOfEmergencyThatRebornRewards()
    {
        // The third warning does not end a Lazy Mode round. It starts the emergency and leaves
        // currentWarns at 2.
        var run = InEmergency(new Session());

        Assert.True(MainMenu.isEmergencyMode);
        Assert.Equal(2, Scoring.currentWarns);
        Assert.Contains("sound: emergencySound", run.Output);
        Assert.StartsWith("Emergency State : ", MainMenu.message_down);
        Image warn3 = GameObject.Find("warn3").GetComponent<Image>();
        Assert.Equal("warn", warn3.sprite.name);
        // With the bar at 0.7, a blue tap in the emergency scores 5, half of the ordinary 10.
        Board.Bar(0.7f);
        int score = Scoring.score;
        run.Tap(Board.Cell("BlockBlue"));
        Assert.Equal(score + 5, Scoring.score);
        Host.Seconds(2.5f);
        Color background = DrawTexure.gameObjectCamera.backgroundColor;
        Assert.True(background.r > 0.5f && background.g < 0.1f, "the background turns red");
        Assert.True(warn3.color.a < 1f, "warn3 blinks");

        // Setting the score to the Against The Odds counter plus 250 earns that rule, since it
        // needs 250 points since its start. The 2.5 s and 7.5 s add up to the ten seconds the
        // emergency lasts.
        Board.Bar(0.3f);
        Scoring.score = AchievementsData.againstTheOddsAchievementCounter + 250;
        Host.Seconds(7.5f);
        Assert.False(MainMenu.isEmergencyMode);
        Assert.False(MainMenu.isGameOver);
        Assert.True(UserPrefs.isAchievemntAccomplished("Reborn"));
        Assert.True(UserPrefs.isAchievemntAccomplished("Against The Odds"));
        Assert.Equal("warnEmpty", warn3.sprite.name);

        // With the emergency used up, one more red tap ends the round.
        run.Tap(Board.Cell("BlockRed")).Do("wait 0.1");
        Assert.True(MainMenu.isGameOver);
    }

    [Fact]
    public void TheEmergencyCountdownLeavesTheScreenWhenTheEmergencyEnds()
    {
        InEmergency(new Session().Stored("Reborn", "true"));
        Assert.True(MainMenu.showMovingDownMessage);

        // 5 s plus 5.5 s passes the end of the ten-second emergency. The bar is pulled low again
        // in between, and the round still has to survive.
        Host.Seconds(5f);
        Board.Bar(0.3f);
        Host.Seconds(5.5f);
        Assert.False(MainMenu.isEmergencyMode);
        Assert.False(MainMenu.isGameOver);
        Assert.False(MainMenu.showMovingDownMessage);
    }

    /// <summary>Whether the rule earns the achievement now, from a state where it is not earned.</summary>
    static bool Earns(string name, int param)
    {
        // Writing "false" first matters because an earlier probe of the same name may already have
        // earned it.
        PlayerPrefs.SetString(name, "false");
        AchievementManager.achievementListener(name, param);
        return UserPrefs.isAchievemntAccomplished(name);
    }

    static Session Round()
    {
        return new Session().TipsSkipped().StartRound();
    }

    [Fact]
    public void TheCounterRulesEarnAtTheirLimitAndNotJustBelow()
    {
        // Only the started scene is needed, so the returned Session is unused.
        Round();
        // These counter rules ignore the parameter. A counter of 9 earns nothing and 10 earns.
        foreach (var (name, set) in new (string, Action<int>)[]
        {
            ("Der Bomber", n => AchievementsData.derBomberAchievementCounter = n),
            ("Vacuum Cleaner", n => AchievementsData.vacuumCleanerAchievementCounter = n),
            ("Double Up", n => AchievementsData.doubleUpAchievementCounter = n),
            ("Slow Mo Whizz", n => AchievementsData.slowMoWhizzAchievementCounter = n),
            ("Locksmith", n => AchievementsData.locksmithAchievementCounter = n),
        })
        {
            set(9);
            Assert.False(Earns(name, 0), name);
            set(10);
            Assert.True(Earns(name, 0), name);
        }
        AchievementsData.tapDanceAchievementCounter = 499;
        Assert.False(Earns("Tap Dancer", 0));
        AchievementsData.tapDanceAchievementCounter = 500;
        Assert.True(Earns("Tap Dancer", 0));
        AchievementsData.bloxNinjaAchievementCounter = 499;
        Assert.False(Earns("Blox Ninja", 499));
        AchievementsData.bloxNinjaAchievementCounter = 500;
        Assert.True(Earns("Blox Ninja", 500));
        // Paint Job earns with a parameter of 1 but not with 50 while its counter is 0.
        AchievementsData.paintJobAchievementCounter = 0;
        Assert.False(Earns("Paint Job", 50));
        Assert.True(Earns("Paint Job", 1));

        // Each rule compares its parameter with a limit. For example, Tap Out fails at 2 and earns
        // at 3.
        foreach (var (name, limit) in new[]
        {
            ("Tap Out", 3), ("Middle Class Hero", 100), ("Last Stand", 1), ("Narrow Escape", 1), ("Over The Top", 12),
            ("Underachiever", 100), ("Blaze Of Glory", 100), ("Reborn", 1), ("Power User", 50), ("High Yield", 5),
            ("Master Sweeper", 20), ("High Margins", 5), ("Big League Player", 50000), ("No Locked Doors", 300),
            ("Club 100K", 100000), ("Artful Dodger", 5000),
        })
        {
            Assert.False(Earns(name, limit - 1), name);
            Assert.True(Earns(name, limit), name);
        }
        // With one warning counted, Artful Dodger is not earned even at 5000.
        Scoring.currentWarns = 1;
        Assert.False(Earns("Artful Dodger", 5000));
    }

    [Fact]
    public void TheScoreRulesCountOnlyThePointsSinceTheirStart()
    {
        Round();
        // The parameter is the score when the rule's run began, so score minus parameter is the
        // points gained. For Blockbuster, 19001 gives 999 (not earned) and 19000 gives 1000
        // (earned).
        Scoring.score = 20000;
        foreach (var (name, points) in new[]
        {
            ("Blockbuster", 1000), ("Against The Odds", 250), ("Rollercoaster", 15000), ("Pacifist", 10000), ("Virtuoso", 5000),
        })
        {
            Assert.False(Earns(name, Scoring.score - points + 1), name);
            Assert.True(Earns(name, Scoring.score - points), name);
        }
        // Combo Master needs 500 points with its counter at 3. A failed probe resets the counter
        // to 0, so it is set again before the second probe.
        AchievementsData.comboMasterAchievementCounter = 3;
        Assert.False(Earns("Combo Master", Scoring.score - 499));
        Assert.Equal(0, AchievementsData.comboMasterAchievementCounter);
        AchievementsData.comboMasterAchievementCounter = 3;
        Assert.True(Earns("Combo Master", Scoring.score - 500));
    }

    [Fact]
    public void AnUnknownAchievementEarnsNothing()
    {
        Round();
        // A misspelled name with a huge parameter stores no key, shows no trophy and counts
        // nothing.
        AchievementManager.achievementListener("Der Bomberr", 1000000);

        Assert.False(PlayerPrefs.HasKey("Der Bomberr"));
        Assert.False(MainMenu.showTrophy);
        Assert.Equal(0, AchievementsData.getNumberAccomplished());
    }
}
