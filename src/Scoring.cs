/*
 * Keeps the per-run score, cleared-block count, level and speed settings as static fields shared
 * with the rest of the game, and turns cleared blocks into points. init resets them for a new run.
 * inc takes a block count, picks a point tier from the boost bar and the game-mode multipliers,
 * awards the points through addPoints, and then runs scoreBasedAchievementCheck. levelUp compares
 * the block count with the level and raises the level along with the speed-change flags.
 * Onboarding tips pause play by clearing MainMenu's started and tap flags and recording the pause
 * time, and most achievement progress is fed only in against-the-clock mode.
 */
using UnityEngine;

public class Scoring
{
    /// <summary>
    /// Running total for the current run; only addPoints adds to it and only init clears it.
    /// </summary>
    public static int score = 0;
    public static int scoreBeforeAward = 0;
    /// <summary>
    /// Total blocks cleared this run, raised by inc on every award; levelUp divides it by 50 to
    /// decide the level.
    /// </summary>
    public static int count = 0;

    public static int level = 1;
    public static float speed = 2f;
    /// <summary>
    /// speedBeforeSlow and boostBeforeSlow are only ever reset to 0 by init within this class.
    /// </summary>
    public static float speedBeforeSlow = 0f;

    /// <summary>
    /// levelUp only raises or clears these flags; apart from init, this class never assigns speed
    /// or boostSpeed itself.
    /// </summary>
    public static bool speedChanged = false;

    public static float boostSpeed = 0.05f;
    public static bool boostSpeedChanged = false;

    public static float boostBeforeSlow = 0f;
    public static float boostLevel = 1f;

    public static int currentWarns = 0;
    public static bool isFirst3rdWarning = true;

    /// <summary>
    /// Tier used by the last inc: 1, 2 or 3 from the boost bar, or 4 while overclock is active.
    /// </summary>
    public static int boostMeterMultiplier = 1;
	
	/// <summary>
	/// Must run before a new run starts; against-the-clock mode begins at MainMenu.startSpeed, and
	/// other modes begin at 2.
	/// </summary>
	public static void init()
	{
        score = 0;
        scoreBeforeAward = 0;
        count = 0;

        level = 1;
        if (MainMenu.isAgainstTheClockMode)
        {
            speed = MainMenu.startSpeed;
        }
        else
        {
            speed = 2f;
        }
        speedBeforeSlow = 0f;
        speedChanged = false;


        boostSpeedChanged = false;
        boostSpeed = 0.05f;
        boostBeforeSlow = 0f;
        boostLevel = 1f;


        currentWarns = 0;
        isFirst3rdWarning = true;

        boostMeterMultiplier = 1;
	}

    /// <summary>
    /// The product is truncated toward zero, so 10 points at 0.5 give 5; the same truncated value
    /// is added to the score and shown as flying points for the given seconds.
    /// </summary>
    public static void addPoints(int points, float multiplier, Vector3 position, float seconds)
    {
        score += (int)(points * multiplier);
        DrawTexure.ShowFlyingPoints((int)(points * multiplier), position, seconds);
    }
    
    public static void inc(int numberOfBlocks, Vector3 position)
    {
        // Snapshot of the score before this award; the Tap Dancer check uses score minus
        // scoreBeforeAward as the points just gained.
        scoreBeforeAward = score;
        // The multiplier power-up doubles points and takes precedence over emergency mode, which
        // halves them; otherwise the factor stays 1.
        float multiplier = 1.0f;

        //multipliers
        if (MainMenu.isMultiplierActive)
        {
            multiplier = 2.0f;
        }
        else if (MainMenu.isEmergencyMode)
        {
            multiplier = 0.5f;
        }

        // Overclock overrides the bar tier, so 2 blocks give 10 * 4 * 2 = 80 base points, or 160
        // with the multiplier power-up.
        if (MainMenu.isOverclockActive)
        {
            boostMeterMultiplier = 4;
            addPoints(10 * boostMeterMultiplier * numberOfBlocks, multiplier, position, numberOfBlocks > 1 ? 1 : 0.3f);
            count += numberOfBlocks;
            scoreBasedAchievementCheck(numberOfBlocks);
            return;

        } 

        // The bar is read as 1 - GetBarDisplay: below 0.4 gives tier 1, 0.4 up to but excluding
        // 0.8 gives tier 2, and 0.8 or more gives tier 3. Each branch awards the points, adds to
        // count, runs the checks and returns, so only one tier applies. For example, 3 blocks at
        // 0.5 in emergency mode give 60 * 0.5 = 30 points. Multi-block awards float for 1 second
        // and single blocks for 0.3.
        if (1 - MainMenu.GetBarDisplay() < 0.4f)
        {
            boostMeterMultiplier = 1;
            addPoints(10 * boostMeterMultiplier * numberOfBlocks, multiplier, position, numberOfBlocks > 1 ? 1 : 0.3f);
            count += numberOfBlocks;
            scoreBasedAchievementCheck(numberOfBlocks);
            return;

        }
        if (1 - MainMenu.GetBarDisplay() >= 0.4f && 1 - MainMenu.GetBarDisplay() < 0.8f)
        {
            boostMeterMultiplier = 2;
            addPoints(10 * boostMeterMultiplier * numberOfBlocks, multiplier, position, numberOfBlocks > 1 ? 1 : 0.3f);
            count += numberOfBlocks;
            scoreBasedAchievementCheck(numberOfBlocks);
            return;

        }
        if (1 - MainMenu.GetBarDisplay() >= 0.8f)
        {
            boostMeterMultiplier = 3;
            addPoints(10 * boostMeterMultiplier * numberOfBlocks, multiplier, position, numberOfBlocks > 1 ? 1 : 0.3f);
            count += numberOfBlocks;
            scoreBasedAchievementCheck(numberOfBlocks);
            return;

        }
   }
    /// <summary>
    /// Raises the level by at most one per call, once count / 50 (integer division) reaches the
    /// current level: count 100 at level 1 gives 2 &gt;= 1, so the level becomes 2, and it becomes
    /// 3 only after count reaches 150.
    /// </summary>
    public static void levelUp()
    {
        if (count / 50 >= level)
        {
            level = level + 1;

            // While tip 6 is still due, the level tip pauses play and replaces the level-up sound,
            // and timeBeforePause records when the pause began.
            if (UserPrefs.doShowTip(6))
            {
                MainMenu.showTipsWindowPowerUp = true;
                MainMenu.isGameStarted = false;

                MainMenu.enableTap = false;

                DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 6;
                DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().Level.gameObject.SetActive(true);
                DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);
                MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
            }
            else
            {
                DrawTexure.instanceDrawTexure.audioCtrl.playLevelUpSound();
            }

            // In against-the-clock mode, each level-up adds 5 seconds and shows them as flying
            // numbers.
            if (MainMenu.isAgainstTheClockMode)
            {
                MainMenu.timeAgainstTheClock += 5;
                DrawTexure.ShowFlyingNumbers(5);
            }

            // A boost speed change is flagged only on even levels while boostSpeed is at most
            // 0.09, and a speed change only while speed is at most 4; while slow is active, the
            // flags are cleared instead.
            if (level % 2 == 0 && boostSpeed <= 0.09f)
            {
                if (MainMenu.isSlowActive)
                {
                    boostSpeedChanged = false;
                }
                else
                {
                    boostSpeedChanged = true;
                }
            }

            if (speed <= 4f)
            {
                if (MainMenu.isSlowActive)
                {
                    speedChanged = false;
                }
                else
                {
                    speedChanged = true;
                }
            }
        }
    }

   /// <summary>
   /// Runs after every award from inc, so score already includes the new points and
   /// scoreBeforeAward still holds the old total.
   /// </summary>
   static private void scoreBasedAchievementCheck(int numberOfBlocks)
   {
       // Tip 17 covers scores from 5000 through 10000 and tip 18 covers scores above 10000; each
       // pauses play the same way as the level tip. onBoardMessageDelay grows by 5 only when more
       // than 25 seconds of unpaused time have passed, after subtracting the delay already added.
       if (UserPrefs.doShowTip(17) && score >= 5000 && score <= 10000)
       {
           if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
           {
               MainMenu.onBoardMessageDelay += 5;
           }

           DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 17;
           DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().Advance.gameObject.SetActive(true);
           DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

           MainMenu.showTipsWindowPowerUp = true;
           MainMenu.isGameStarted = false;
           MainMenu.enableTap = false;
           MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
       }

       if (UserPrefs.doShowTip(18) && score > 10000)
       {
           if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
           {
               MainMenu.onBoardMessageDelay += 5;
           }

           DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 18;
           DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().Expert.gameObject.SetActive(true);
           DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

           MainMenu.showTipsWindowPowerUp = true;
           MainMenu.isGameStarted = false;
           MainMenu.enableTap = false;
           MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
       }
       //Artful Dodger check
       if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Artful_Dodger_19)
       {
           AchievementManager.achievementListener("Artful Dodger", score);
       }
       //Blockbuster check
       if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Blockbuster_20 && !AchievementsData.isBlockbusterAchievementTimerActive)
       {
           // Blockbuster and Combo Master only start a timed coroutine by name when their timer
           // flag is not already set; Combo Master first stores the current score.
           TimeUtils.startAchievementCoroutine(4f, "blockbusterAchievement");
       }
       //Combo Master check
       if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Combo_Master_13 && !AchievementsData.isComboMasterAchievementTimerActive)
       {
           AchievementsData.comboMasterTempScore = score;
           TimeUtils.startAchievementCoroutine(5f, "comboMasterAchievement");
       }
     
       //Tap Dancer check
       if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Tap_Dancer_12)
       {
           // Adds this award's points to the Tap Dancer counter unless a swipe or get was used, in
           // which case the counter and both flags reset; the listener is called with 0 either
           // way.
           if (!AchievementsData.isTapDancerAchievementSwipeUsed && !AchievementsData.isTapDancerAchievementGetUsed)
           {
               AchievementsData.tapDanceAchievementCounter += score - scoreBeforeAward;
           }
           else
           {
               AchievementsData.tapDanceAchievementCounter = 0;
               AchievementsData.isTapDancerAchievementGetUsed = false;
               AchievementsData.isTapDancerAchievementSwipeUsed = false;
           }
           AchievementManager.achievementListener("Tap Dancer", 0);

       }
       else
       {
           // Outside against-the-clock mode, or once Tap Dancer is earned, the swipe flag is still
           // cleared on every award.
           AchievementsData.isTapDancerAchievementSwipeUsed = false;
       }

       //Blaze Of Glory check
       if (AchievementsData.isAfterEmergencyMode && MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Blaze_Of_Glory_15)
       {
           AchievementsData.blazeofGloryAchievementCounter += numberOfBlocks;
           AchievementManager.achievementListener("Blaze Of Glory", AchievementsData.blazeofGloryAchievementCounter);
       }

       //Blox Ninja check 
       if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Blox_Ninja_14)
       {
           AchievementsData.bloxNinjaAchievementCounter += numberOfBlocks;
           AchievementManager.achievementListener("Blox Ninja", AchievementsData.bloxNinjaAchievementCounter);
       }

       //Big League Player check
       if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Big_League_Player_26)
       {
           AchievementManager.achievementListener("Big League Player", score);
       }

       //Rollercoaster check 
       if (speed >= 4f && MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Rollercoaster_24)
       {
           // The first award at speed 4 or higher stores the current score, and later awards
           // report that stored value rather than the live score.
           if (AchievementsData.rollercoasterAchievementCounter == 0)
           {
               AchievementsData.rollercoasterAchievementCounter = score;
           }
           AchievementManager.achievementListener("Rollercoaster", AchievementsData.rollercoasterAchievementCounter);
       }

       //MiddleClass Hero check 
       if (MainMenu.isAgainstTheClockMode && (1 - MainMenu.GetBarDisplay() >= 0.4f && 1 - MainMenu.GetBarDisplay() < 0.8f && !AchievementsData.is_achievements_Middle_Class_Hero_06))
       {
           // Middle Class Hero and Underachiever count the blocks cleared while the bar sits in
           // tier 2 and tier 1 respectively.
           AchievementsData.middleClassHeroAchievementCounter += numberOfBlocks;
           AchievementManager.achievementListener("Middle Class Hero", AchievementsData.middleClassHeroAchievementCounter);
       }
       //Underachiver check 
       if (MainMenu.isAgainstTheClockMode && 1 - MainMenu.GetBarDisplay() < 0.4f && !AchievementsData.is_achievements_Underachiever_11)
       {
           AchievementsData.underachieverAchievementCounter += numberOfBlocks;
           AchievementManager.achievementListener("Underachiever", AchievementsData.underachieverAchievementCounter);
       }
       //Virtuoso check
       if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Virtuoso_28)
       {
           // Virtuoso and Pacifist work alike: with no missed friendly block (or no bomb used),
           // the first award stores the current score and each award reports it. Once the flag is
           // seen set, the flag and stored score are cleared without reporting, so the next award
           // stores a fresh score.
           if (!AchievementsData.isFriendlyBlockMissed)
           {
               if (AchievementsData.virtuosoTempScore == 0)
               {
                   AchievementsData.virtuosoTempScore = score;
               }
               AchievementManager.achievementListener("Virtuoso", AchievementsData.virtuosoTempScore);
           }
           else
           {
               AchievementsData.isFriendlyBlockMissed = false;
               AchievementsData.virtuosoTempScore = 0;
           }
       }
       //Pacifist check
       if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Pacifist_25)
       {
           if (!AchievementsData.isBombUsed)
           {
               if (AchievementsData.pacifistTempScore == 0)
               {
                   AchievementsData.pacifistTempScore = score;
               }
               AchievementManager.achievementListener("Pacifist", AchievementsData.pacifistTempScore);
           }
           else
           {
               AchievementsData.isBombUsed = false;
               AchievementsData.pacifistTempScore = 0;
           }
       }
       //Club 100K check
       if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Club_100K_29)
       {
           AchievementManager.achievementListener("Club 100K", score);
       }
   }
}
