/*
 * Drives a round of the game in this process through Session and Board, turns neutral cells into
 * power cells with the game's setBlockProperties, taps them into the four slots, then fires them
 * by tapping the slot objects. Results are read from the static state on MainMenu and Scoring,
 * from the slots' isUsed flags and from what the session printed. Each test stores most tips as
 * skipped, so no tip window stops play unless the test names that tip. Board.Bar and Host.Seconds
 * set the boost bar and move time directly, so each expected duration or count follows from a
 * fixed bar value.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>Power cells collected into the four slots and used from there, in this process on the
/// example's game scene.</summary>
public class PowerUpTests
{
    /// <summary>
    /// Power codes passed to setBlockProperties; a collected code appears in its slot as an object
    /// named after it, e.g. Slow as PowerUpSlow and Lock as PowerUpLock in the tests below.
    /// </summary>
    const int Slow = 3, Bomb = 4, Boost = 5, Multi = 6, Lock = 7, Paint = 8, Get = 9, OverClock = 10;

    /// <summary>
    /// Opens the mode's round from its menu button, e.g. NewGame or LazyMode, and taps a blue cell
    /// so play is running before any power is collected.
    /// </summary>
    static Session Round(Session session, string mode = "NewGame")
    {
        return session.StartRound(mode).Tap(Board.Cell("BlockBlue"));
    }

    /// <summary>Turns a neutral cell in play into that power with the game's own setBlockProperties,
    /// and taps it.</summary>
    static GameObject Collect(Session run, int power)
    {
        // Board.Cell returns the first neutral cell lying between heights -3 and 3.
        GameObject cell = Board.Cell("BlockNeutral");
        cell.GetComponent<Group>().setBlockProperties(power);
        // The short wait lets the game act on the tap, so slot flags and sounds are in place when
        // the caller checks them.
        run.Tap(cell).Do("wait 0.02");
        return cell;
    }

    /// <summary>
    /// Slots are tagged EmptySlot0 to EmptySlot3; isUsed on the slot's PowerUps tells whether a
    /// power occupies it.
    /// </summary>
    static PowerUps Slot(int slot)
    {
        return GameObject.FindGameObjectWithTag("EmptySlot" + slot).GetComponent<PowerUps>();
    }

    static PowerUps InSlot(string name)
    {
        // Single throws when no PowerUps, or more than one, carries that name, so a caller must
        // hold exactly one power of that kind.
        return Object.FindObjectsOfType<PowerUps>().Single(p => p.name == name);
    }

    static int Count(string name)
    {
        // Counts only cells that Grid.isGameObjUsable accepts with false; the Paint check passes
        // true, so the two counts may differ.
        return Object.FindObjectsOfType<Group>().Count(g => g.name == name && Grid.isGameObjUsable(g, false));
    }

    [Fact]
    public void APowerCellGoesToTheFirstFreeSlotUntilAllFourAreTaken()
    {
        // Tip 15 is left unseen; it is the one shown as the FullSlots image once all four slots
        // are taken.
        var run = Round(new Session().TipsSkipped(15));
        GameObject slow = Collect(run, Slow);

        // The tapped cell keeps its neutral name; only the power object placed in slot 0 is named
        // PowerUpSlow.
        Assert.Equal("BlockNeutral", slow.name);
        Assert.Contains("sound: tapPowerSound", run.Output);
        Assert.True(Slot(0).isUsed);
        Assert.False(Slot(1).isUsed);
        PowerUps power = InSlot("PowerUpSlow");
        Assert.Equal("PowerUp", power.tag);
        // Slot 0's power is placed at the first power spawner.
        Assert.Equal(GameObject.Find("SpawnerPowerUps0").transform.position, power.transform.position);

        Collect(run, Bomb);
        Collect(run, Boost);
        Collect(run, Multi);
        Assert.True(Slot(3).isUsed);
        // With Slow, Bomb, Boost and Multi in slots 0 to 3, a fifth power has no slot: the cell
        // keeps the BlockLock name setBlockProperties gave it and stays tappable.
        GameObject full = Collect(run, Lock);

        Assert.Equal("BlockLock", full.name);
        Assert.True(MainMenu.showTipsWindowPowerUp);
        Assert.Contains("image FullSlots", run.Do("screen").LastScreen);
        // Ok closes the full-slots tip and the wait lets play resume.
        run.Do("click Ok", "wait 0.5");
        Assert.False(MainMenu.showTipsWindowPowerUp);
        Assert.True(full.GetComponent<BoxCollider2D>().enabled);

        // With the tip already dismissed, a further lock on full slots plays censorSound, and the
        // number of PowerUp objects stays at four.
        GameObject again = Collect(run, Lock);
        Assert.Contains("sound: censorSound", run.Output);
        Assert.Equal("BlockLock", again.name);
        Assert.True(again.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(4, Object.FindObjectsOfType<PowerUps>().Count(p => p.name.StartsWith("PowerUp")));
    }

    [Fact]
    public void SlowAndLockRunOnACountdownRingAndFreeTheirSlot()
    {
        var run = Round(new Session().TipsSkipped());
        Collect(run, Slow);
        // At bar 0.7 in against-the-clock mode the slow parameter is 3, which shows as the 3s ring
        // text below.
        Board.Bar(0.7f);
        run.Do("tap PowerUpSlow", "screen");

        Assert.Contains("sound: slowSound", run.Output);
        Assert.False(Slot(0).isUsed);
        Assert.Null(GameObject.Find("PowerUpSlow"));
        Assert.Contains(run.LastScreen, l => l.StartsWith("image foreground: slow"));
        Assert.Contains("text seconds: 3s", run.LastScreen);
        // While slow runs, Scoring.speed is held at the start speed.
        Assert.Equal(MainMenu.startSpeed, Scoring.speed);
        float clock = MainMenu.timeAgainstTheClock;
        Host.Seconds(1);
        // One second of play takes only 0.5 off the clock, so the clock runs at half rate under
        // slow.
        Assert.Equal(clock - 0.5f, MainMenu.timeAgainstTheClock, 1);
        // 3.2 seconds in all outlasts the 3-second slow: the flag clears and the foreground ring
        // leaves the screen.
        Host.Seconds(2.2f);
        Assert.False(MainMenu.isSlowActive);
        Assert.DoesNotContain(run.Do("screen").LastScreen, l => l.StartsWith("image foreground"));

        Collect(run, Lock);
        // Bar 0.1 gives the largest lock parameter in this mode, 5, so the lock lasts past 4.5
        // seconds and ends before 5.1.
        Board.Bar(0.1f);
        run.Do("tap PowerUpLock");
        clock = MainMenu.timeAgainstTheClock;
        float bar = MainMenu.GetBarDisplay();
        Host.Seconds(4.5f);
        Assert.True(MainMenu.isLockActive);
        Assert.Equal(clock, MainMenu.timeAgainstTheClock);
        Assert.Equal(bar, MainMenu.GetBarDisplay());
        Host.Seconds(0.6f);
        Assert.False(MainMenu.isLockActive);
        // After the lock the bar has risen by at most 0.02 from where it was frozen.
        Assert.InRange(MainMenu.GetBarDisplay(), bar, bar + 0.02f);
    }

    [Fact]
    public void WhenASlowRunsOutTheSpeedsAreThoseFromBeforeIt()
    {
        var run = Round(new Session().TipsSkipped());
        // Count 50 plus one more blue tap moves the round to level 2, so the saved speeds are not
        // the start values.
        Scoring.count = 50;
        run.Tap(Board.Cell("BlockBlue")).Do("wait 0.1");
        Assert.Equal(2, Scoring.level);
        float speed = Scoring.speed, boostSpeed = Scoring.boostSpeed;

        Collect(run, Slow);
        Board.Bar(0.7f);
        run.Do("tap PowerUpSlow", "wait 0.1");
        Assert.True(Scoring.speed < speed && Scoring.boostSpeed < boostSpeed);
        // 3.2 seconds outlast the 3-second slow; both speeds must return exactly to the saved
        // level-2 values.
        Host.Seconds(3.2f);

        Assert.False(MainMenu.isSlowActive);
        Assert.Equal(speed, Scoring.speed);
        Assert.Equal(boostSpeed, Scoring.boostSpeed);
    }

    [Fact]
    public void BombPaintAndGetClearPaintAndCollectTheCellsInPlay()
    {
        var run = Round(new Session().TipsSkipped());
        Board.Bar(0.7f);
        Collect(run, Bomb);
        run.Do("tap PowerUpBomb", "wait 0.1");

        Assert.True(MainMenu.isBombActive);
        // The bomb clears every usable red cell at once and leaves an Explosion clone.
        Assert.Equal(0, Count("BlockRed"));
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Host.Seconds(2.2f);
        Assert.False(MainMenu.isBombActive);

        Collect(run, Paint);
        int neutral = Object.FindObjectsOfType<Group>().Count(g => g.name == "BlockNeutral" && Grid.isGameObjUsable(g, true));
        int blue = Object.FindObjectsOfType<Group>().Count(g => g.name == "BlockBlue" && Grid.isGameObjUsable(g, true));
        // Paint turns at most this many usable neutral cells blue; the bar is read live because
        // time has passed since it was set. E.g. 4 to paint with 10 neutral cells adds 4 blue,
        // with 2 neutral cells adds 2.
        int painted = PowerUps.getPowerUpParam(MainMenu.GetBarDisplay(), "paint");
        run.Do("tap PowerUpPaint");
        Assert.Equal(blue + System.Math.Min(painted, neutral), Object.FindObjectsOfType<Group>().Count(g => g.name == "BlockBlue" && Grid.isGameObjUsable(g, true)));

        Collect(run, Get);
        Board.Bar(0.7f);
        // Get takes every usable blue cell for 10 points each, e.g. 7 cells add 70, and leaves one
        // BlockGet per cell, all gone half a second later.
        int collected = Count("BlockBlue"), score = Scoring.score;
        run.Do("tap PowerUpGet");
        Assert.Equal(0, Count("BlockBlue"));
        Assert.Equal(score + 10 * collected, Scoring.score);
        Assert.Equal(collected, Object.FindObjectsOfType<BlockGet>().Length);
        run.Do("wait 0.5");
        Assert.Empty(Object.FindObjectsOfType<BlockGet>());
    }

    [Fact]
    public void BoostMultiAndOverClockWorkOnTheBarAndThePoints()
    {
        var run = Round(new Session().TipsSkipped());
        Collect(run, Boost);
        float boost = MainMenu.boost, clock = MainMenu.timeAgainstTheClock;
        run.Do("tap PowerUpBoost");
        // Boost adds 0.3 to MainMenu.boost and 2 seconds to the clock.
        Assert.Equal(boost + 0.3f, MainMenu.boost, 3);
        Assert.Equal(clock + 2, MainMenu.timeAgainstTheClock, 1);

        Collect(run, Multi);
        run.Do("tap PowerUpMulti");
        Assert.True(MainMenu.isMultiplierActive);
        Board.Bar(0.7f);
        int score = Scoring.score;
        run.Tap(Board.Cell("BlockBlue"));
        // With the multiplier on, this blue tap scores 20.
        Assert.Equal(score + 20, Scoring.score);
        Board.Bar(0.3f);
        // Eight seconds end the multiplier.
        Host.Seconds(8);
        Assert.False(MainMenu.isMultiplierActive);

        Collect(run, OverClock);
        Board.Bar(0.5f);
        // OverClock is refused at bar 0.5 and accepted at 0.05, so it needs a nearly empty bar.
        run.Do("tap PowerUpOverClock");
        Assert.False(MainMenu.isOverclockActive);
        Board.Bar(0.05f);
        run.Do("tap PowerUpOverClock");
        Assert.True(MainMenu.isOverclockActive);
        Host.Seconds(2);
        // Two seconds into overclock the bar reads 0 and the boost meter multiplier is 4; 5.2
        // seconds in all end it.
        Assert.Equal(0f, MainMenu.GetBarDisplay());
        Assert.Equal(4, Scoring.boostMeterMultiplier);
        Host.Seconds(3.2f);
        Assert.False(MainMenu.isOverclockActive);
    }

    [Fact]
    public void ARunningPowerAndEveryPowerInAnEmergencyAreRefusedAndDimmed()
    {
        // The round opens from the LazyMode button, with a high score already stored under
        // HighScoreAgaistTheClock.
        var run = Round(new Session().TipsSkipped().Stored("HighScoreAgaistTheClock", 20000), "LazyMode");
        Board.Bar(0.3f);
        Collect(run, Slow);
        // Two slows fill slots 0 and 1; tapping by name fires one, and the other is the only
        // PowerUpSlow left for Single to find.
        Collect(run, Slow);
        run.Do("tap PowerUpSlow");
        PowerUps second = Object.FindObjectsOfType<PowerUps>().Single(p => p.name == "PowerUpSlow");

        Assert.True(MainMenu.isSlowActive);
        // While a slow runs, the other slow is dimmed to alpha 0.5 and a tap on it is refused, so
        // it stays active.
        Assert.Equal(0.5f, second.GetComponent<SpriteRenderer>().color.a);
        run.Do("tap PowerUpSlow");
        Assert.True(second.gameObject.activeSelf);
        Host.Seconds(6.5f);
        Assert.False(MainMenu.isSlowActive);
        // Once the slow ends, the waiting slow returns to full alpha.
        Assert.Equal(1f, second.GetComponent<SpriteRenderer>().color.a);

        Collect(run, Boost);
        // Three warnings put the round into emergency mode after the short wait; from then Boost
        // and Slow are both refused, stay in their slots and are dimmed.
        Scoring.currentWarns = 3;
        run.Do("wait 0.2", "tap PowerUpBoost", "tap PowerUpSlow");
        Assert.True(MainMenu.isEmergencyMode);
        Assert.False(MainMenu.isSlowActive);
        Assert.True(InSlot("PowerUpBoost").gameObject.activeSelf);
        Assert.Equal(0.5f, InSlot("PowerUpBoost").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(0.5f, second.GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void TheFirstPowerOfAKindPausesPlayWithItsTipUntilOk()
    {
        // Tips 7 and 3 stay unseen, so the first slow opens its tip, which stops play and the
        // clock until Ok and then stores both tips as skipped.
        var run = Round(new Session().TipsSkipped(7, 3));
        Collect(run, Slow);

        Assert.True(MainMenu.showTipsWindowPowerUp);
        Assert.False(MainMenu.isGameStarted);
        Assert.Contains("image Slow", run.Do("screen").LastScreen);
        float clock = MainMenu.timeAgainstTheClock;
        run.Do("wait 1");
        Assert.Equal(clock, MainMenu.timeAgainstTheClock);

        run.Do("click Ok", "wait 0.5");
        Assert.False(MainMenu.showTipsWindowPowerUp);
        Assert.True(MainMenu.isGameStarted);
        Assert.True(MainMenu.timeAgainstTheClock < clock);
        Assert.Equal("true", PlayerPrefs.GetString("skipTip7"));
        Assert.Equal("true", PlayerPrefs.GetString("skipTip3"));
    }

    [Fact]
    public void ThePowerParametersFollowTheBarTheModeAndOverClock()
    {
        // getPowerUpParam reads these two static flags; overclock is set back to false at the end
        // because static state carries into later tests in this process.
        MainMenu.isOverclockActive = false;
        MainMenu.isAgainstTheClockMode = true;
        float[] bars = { 0.1f, 0.5f, 0.7f };
        // Each power's parameter at bars 0.1, 0.5 and 0.7; a lower bar gives a larger value.
        int[] Bands(string power) => bars.Select(b => PowerUps.getPowerUpParam(b, power)).ToArray();

        Assert.Equal(new[] { 7, 5, 3 }, Bands("slow"));
        Assert.Equal(new[] { 6, 4, 2 }, Bands("bomb"));
        Assert.Equal(new[] { 5, 4, 3 }, Bands("lock"));
        Assert.Equal(new[] { 8, 6, 4 }, Bands("paint"));
        MainMenu.isAgainstTheClockMode = false;
        Assert.Equal(new[] { 12, 9, 6 }, Bands("slow"));
        Assert.Equal(new[] { 9, 7, 5 }, Bands("lock"));
        // Under overclock the value no longer follows the bar and lock gives 0; slow still follows
        // the mode, 15 in one and 9 against the clock.
        MainMenu.isOverclockActive = true;
        Assert.Equal(new[] { 15, 15, 15 }, Bands("slow"));
        Assert.Equal(new[] { 8, 8, 8 }, Bands("bomb"));
        Assert.Equal(new[] { 10, 10, 10 }, Bands("paint"));
        Assert.Equal(new[] { 0, 0, 0 }, Bands("lock"));
        MainMenu.isAgainstTheClockMode = true;
        Assert.Equal(new[] { 9, 9, 9 }, Bands("slow"));
        MainMenu.isOverclockActive = false;
    }

    [Fact]
    public void TappingAnEmptySlotDoesNothing()
    {
        var run = Round(new Session().TipsSkipped());
        run.Tap(Slot(0).gameObject);

        Assert.False(Slot(0).isUsed);
        // The music and tap sounds are removed first, so any other sound line would mean the empty
        // slot reacted.
        Assert.DoesNotContain("sound:", run.Output.Replace("sound: music", "").Replace("sound: game music", "").Replace("sound: tapSound", ""));
        Assert.False(MainMenu.isSlowActive || MainMenu.isBombActive || MainMenu.isLockActive || MainMenu.isMultiplierActive || MainMenu.isOverclockActive);
    }
}
