/*
 * Checks round rules in-process. Each test starts a round, then sets static state directly: bar,
 * score, counts, boost and warnings. Time is advanced with Host frames or seconds, and results are
 * read back from Scoring, MainMenu and DrawTexure. Round skips the tips and starts the given mode,
 * Against the Clock ("NewGame") by default.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The rules a round rests on, checked in this process on the example's game scene.</summary>
public class GameRuleTests
{
    static Session Round(Session session, string mode = "NewGame")
    {
        return session.TipsSkipped().StartRound(mode);
    }

    [Fact]
    public void TheFirstTapStartsTheCellsFallingAndSlidesTheMessageAway()
    {
        var run = Round(new Session());
        var message = DrawTexure.instanceDrawTexure.movingDownMessages.transform;
        GameObject bottom = DrawTexure.instanceDrawTexure.blox[10].gameObject;
        float y = bottom.transform.position.y;
        // Before the first tap the message sits 126 units below its resting height. 1.25 s after
        // the tap it is back at rest.
        Assert.Equal(MainMenu.movingDownMessagesPosition.y - 126, message.localPosition.y, 1);
        Assert.Contains(Object.FindObjectsOfType<Group>(), g => g.name == "BlockBlue");
        Assert.Contains(Object.FindObjectsOfType<Group>(), g => g.name == "BlockRed");
        Assert.Contains(Object.FindObjectsOfType<Group>(), g => g.name == "BlockNeutral");

        run.Tap(Board.Cell("BlockBlue"));
        float falling = bottom.transform.position.y;
        Host.Seconds(0.25f);

        // Once tapped, a cell falls at Scoring.speed, so 0.25 s moves it speed × 0.25 down. The
        // third argument compares to one decimal place.
        Assert.Equal(falling - Scoring.speed * 0.25f, bottom.transform.position.y, 1);
        Assert.True(y > falling);
        Host.Seconds(1);
        Assert.Equal(MainMenu.movingDownMessagesPosition.y, message.localPosition.y, 1);
        Assert.True(bottom.transform.position.y > 3f, "the cell that left the bottom is back at the top");
        Assert.StartsWith("Block", bottom.name);
    }

    [Fact]
    public void ABlueTapScoresTenTimesTheBoostBandTimesTheMultiplier()
    {
        Round(new Session());
        // Sets the bar, scores one blue cell through inc and returns the score gained.
        int Points(float bar)
        {
            MainMenu.SetBarDisplay(bar);
            int before = Scoring.score;
            Scoring.inc(1, Vector3.zero);
            return Scoring.score - before;
        }

        // The bar's band sets the base: 0.7 gives 10, 0.5 gives 20 and 0.1 gives 30. The
        // multiplier doubles 20 to 40, the emergency halves 10 to 5, and overclock turns 10 into
        // 40.
        Assert.Equal(10, Points(0.7f));
        Assert.Equal(20, Points(0.5f));
        Assert.Equal(30, Points(0.1f));
        MainMenu.isMultiplierActive = true;
        Assert.Equal(40, Points(0.5f));
        MainMenu.isMultiplierActive = false;
        MainMenu.isEmergencyMode = true;
        Assert.Equal(5, Points(0.7f));
        MainMenu.isEmergencyMode = false;
        MainMenu.isOverclockActive = true;
        Assert.Equal(40, Points(0.7f));
    }

    [Fact]
    public void TheLevelStepsUpAtEachFiftyBlueCellsAndAddsFiveSeconds()
    {
        Round(new Session());
        float clock = MainMenu.timeAgainstTheClock;

        // The level depends only on the count of blue cells. 49 stays at 1 and 50 reaches 2,
        // adding five seconds and flagging both speed changes. 200 only reaches 3, so each call
        // steps once at most.
        Scoring.count = 49;
        Scoring.levelUp();
        Assert.Equal(1, Scoring.level);

        Scoring.count = 50;
        Scoring.levelUp();
        Assert.Equal(2, Scoring.level);
        Assert.Equal(clock + 5, MainMenu.timeAgainstTheClock);
        Assert.True(Scoring.speedChanged);
        Assert.True(Scoring.boostSpeedChanged);

        Scoring.count = 99;
        Scoring.levelUp();
        Assert.Equal(2, Scoring.level);
        Scoring.count = 200;
        Scoring.levelUp();
        Assert.Equal(3, Scoring.level);
    }

    [Fact]
    public void ARedTapCutsTheBoostByTheBarsBand()
    {
        Round(new Session());
        Group cell = DrawTexure.instanceDrawTexure.blox[0];
        // Zeroes the boost, applies a red warning at the given bar and returns the resulting
        // boost.
        float Cut(float bar)
        {
            MainMenu.boost = 0;
            cell.normalModeWarning(bar);
            return MainMenu.boost;
        }

        // The cut depends on the band: 0.1 gives -0.25, 0.3 gives -0.45, 0.7 gives -0.05 and 0.8
        // gives nothing. Values are compared to three decimals.
        Assert.Equal(-0.25f, Cut(0.1f), 3);
        Assert.Equal(-0.45f, Cut(0.3f), 3);
        Assert.Equal(-0.05f, Cut(0.7f), 3);
        Assert.Equal(0f, Cut(0.8f), 3);
    }

    [Fact]
    public void EachWayTheRoundEndsShowsItsReasonAndABestIsSavedOnlyWhenBeaten()
    {
        // A best of 0 is not beaten by a score of 0, so the ordinary summary is the current one,
        // with NoLives fully opaque.
        Round(new Session().Stored("HighScoreAgaistTheClock", 0));
        Scoring.currentWarns = 3;
        Host.Frame();
        Assert.True(MainMenu.isGameOver);
        Assert.Equal(1f, DrawTexure.instanceDrawTexure.gameOverSummary.NoLives.color.a);
        Assert.Same(DrawTexure.instanceDrawTexure.gameOverSummary, DrawTexure.instanceDrawTexure.gameOverSummaryCurrent);

        // In Lazy Mode three warnings become the emergency, with the count reset to 2. Only a
        // fourth warning ends the round.
        Round(new Session().Stored("HighScoreAgaistTheClock", 20000), "LazyMode");
        Scoring.currentWarns = 3;
        Host.Frame();
        Assert.False(MainMenu.isGameOver);
        Assert.True(MainMenu.isEmergencyMode);
        Assert.Equal(2, Scoring.currentWarns);
        Scoring.currentWarns = 4;
        Host.Frame();
        Assert.True(MainMenu.isGameOver);

        // One blue tap scores 10 and beats the stored 7. With 0.01 s left, two frames run the
        // clock out, and the new-record summary is shown and saved.
        Round(new Session().Stored("HighScoreAgaistTheClock", 7)).Tap(Board.Cell("BlockBlue"));
        MainMenu.timeAgainstTheClock = 0.01f;
        Host.Frames(2);
        Assert.True(MainMenu.isGameOver);
        Assert.Equal(1f, DrawTexure.instanceDrawTexure.gameOverSummaryNewRecord.NoTime.color.a);
        Assert.Equal(10, PlayerPrefs.GetInt("HighScoreAgaistTheClock"));

        Round(new Session()).Tap(Board.Cell("BlockBlue"));
        MainMenu.boost = -1;
        Host.Frames(2);
        Assert.True(MainMenu.isGameOver);
        Assert.Equal(1f, DrawTexure.instanceDrawTexure.gameOverSummaryCurrent.NoBoost.color.a);

        // The stored best is now 10. An equal score does not count, while 11 is accepted and
        // becomes the best.
        Assert.False(UserPrefs.checkHighScore(10));
        Assert.True(UserPrefs.checkHighScore(11));
        Assert.Equal(11, UserPrefs.getHighScore());
    }

    [Fact]
    public void ATapOutsideThePlayAreaOrOnANeutralCellChangesNothing()
    {
        var run = Round(new Session());
        // A neutral cell does not count as the first click, so play has not started.
        run.Tap(Board.Cell("BlockNeutral"));
        Assert.False(MainMenu.isFirstClickPressed);

        run.Tap(Board.Cell("BlockBlue"));
        int score = Scoring.score;
        GameObject high = null;
        // Waits up to 120 frames for a cell to fall into the band between 4.55 and 4.9. It then
        // makes that cell blue, and tapping it there gives neither points nor a warning.
        for (int i = 0; i < 120 && high == null; i++)
        {
            Host.Frame();
            high = Object.FindObjectsOfType<Group>().Select(g => g.gameObject).FirstOrDefault(g => g.transform.position.y > 4.55f && g.transform.position.y < 4.9f);
        }
        high.GetComponent<Group>().setBlockProperties(1);
        run.Tap(high);

        Assert.Equal(score, Scoring.score);
        Assert.Equal("BlockBlue", high.name);
        Assert.Equal(0, Scoring.currentWarns);
    }
}
