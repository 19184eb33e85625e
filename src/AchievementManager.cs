using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class AchievementManager : MonoBehaviour {

    static Dictionary<string, int> an;

	/// <summary>
	/// Single entry point for gameplay events. The name selects the rule, and param means something
	/// different per rule: a count, a score, or a score baseline.
	/// </summary>
	public static void achievementListener (string name , int param){
      
        checkAchievement(name , param);
	



    }


    /// <summary>
    /// Each case compares counters or param against a fixed threshold. Nothing here checks whether
    /// the achievement was already earned, so every qualifying call saves it again and shows the
    /// banner again.
    /// </summary>
    static void checkAchievement(string name , int param) {

        switch (name)
        {
            case "Der Bomber": //Used Bomb 10 times
                if (AchievementsData.derBomberAchievementCounter >= Const.DERBOMBER_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Paint Job": // score points > 50
                // Accumulates across calls, and the check is strictly greater. Three calls with 20
                // points each give 60, which passes; a total of exactly 50 does not.
                AchievementsData.paintJobAchievementCounter += param;
                if (AchievementsData.paintJobAchievementCounter > Const.PAINTJOB_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Tap Out": // 3 or more block next to each other
                if (param >= Const.TAPOUT_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Vacuum Cleaner": // Used switch 10 times
                if (AchievementsData.vacuumCleanerAchievementCounter >= Const.VACUUMCLEANER_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Double Up": //Used double 10 times
                if (AchievementsData.doubleUpAchievementCounter >= Const.DOUBLEUP_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Slow Mo Whizz": // Used time stop 10 times
                if (AchievementsData.slowMoWhizzAchievementCounter >= Const.SLOWMOWHIZZ_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Middle Class Hero": // score = 100
                if (param >= Const.MIDDLECLASSHERO_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Last Stand": // Used save me whole turn
                if (param >= Const.LASTSTAND_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Narrow Escape": // Used rewind
                if (param >= Const.NARROWESCAPE_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Locksmith": // used shuffle 10 times
                if (AchievementsData.locksmithAchievementCounter >= Const.LOCKSMITH_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Over The Top": // score points with more than 12 block
                if (param >= Const.OVERTHETOP_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Underachiever": // destroy 100 blocks
                if (param >= Const.UNDERACHIEVER_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Tap Dancer": // takes 500 points from Get instrument in 1 game
                // When the threshold is not met, both tool-used flags are cleared, so a failed
                // check starts the next attempt from unused flags.
                if (AchievementsData.tapDanceAchievementCounter >= Const.TAPDANCER_ACHIEVEMENT_PARAM) awardAchievement(name);
                else {
                    AchievementsData.isTapDancerAchievementSwipeUsed = false;
                    AchievementsData.isTapDancerAchievementGetUsed = false;
                }
                break;
            case "Combo Master": // Get 3 times combo whizz in 1 game and get 500+ points per game
                // Here param is a score baseline, and the rule counts only points scored since
                // then. A score of 1200 with param 600 gives 600, which passes if at least 3
                // combos were counted.
                if ((Scoring.score - param) >= Const.COMBOMASTER_ACHIEVEMENT_PARAM && AchievementsData.comboMasterAchievementCounter >= 3) awardAchievement(name);
                else {
                    // A failed check wipes the combo count and temp score, so progress must be
                    // reached within one run of checks and does not carry over.
                    AchievementsData.comboMasterAchievementCounter = 0;
                    AchievementsData.comboMasterTempScore = 0;
                }
                break;
            case "Blox Ninja": // Take 500 points from swipe instrument in 1 game
                if (AchievementsData.bloxNinjaAchievementCounter >= Const.BLOXNINJA_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Blaze Of Glory": // Get 100+ points with Bomb
                if(param >= Const.BLAZEOFGLORY_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Reborn":// Revive game 1 time
                if (param >= Const.REBORN_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Power User": // Destroy all blocks in one time 50 times
                if (param >= Const.POWERUSER_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "High Yield":// Get double up with double up instrument 5 times
                if (param >= Const.HIGHYIELD_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Artful Dodger": // Get 5000+ points without warnings
                // Both conditions must hold at the moment of the call. Any warning recorded in
                // Scoring blocks this, whatever param is.
                if (param >= Const.ARTFULDODGER_ACHIEVEMENT_PARAM && Scoring.currentWarns == 0) awardAchievement(name);
                break;
            case "Blockbuster":// Get 1000+ points with combo
                // Same baseline pattern as Combo Master: only the points above param count.
                if (Scoring.score - param >= Const.BLOCKBUSTER_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Master Sweeper":// destroy twenty blocks with switch instrument
                if (param >= Const.MASTERSWEEPER_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Against The Odds": // Get 250+ using bomb, then game over and get 250+ more
                if (Scoring.score - param >= Const.AGAINSTTHEODDS_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "High Margins": // Get double up twice in a row
                if (param >= Const.HIGHMARGINS_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Rollercoaster": // Get 15K points using Time Rewind instrument
                if (Scoring.score - param >= Const.ROLLERCOASTER_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Pacifist":// Get 10K points using Save Me Whole instrument
                if (Scoring.score - param >= Const.PACIFIST_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Big League Player":// Get 50K points
                if (param >= Const.BIGLEAGUEPLAYER_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "No Locked Doors":// hit golden scores 300 times
                if (param >= Const.NOLOCKDOOR_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Virtuoso":// Get 5K point without using instruments
                if (Scoring.score - param >= Const.VIRTUOSO_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            case "Club 100K":// Get 100K points
                if (param >= Const.CLUB100K_ACHIEVEMENT_PARAM) awardAchievement(name);
                break;
            // Unknown names fall through silently, so a misspelled event name never earns anything
            // and raises no error.
            default:
                

                break;
        };


    }


    /// <summary>
    /// Order matters. The achievement is persisted before any UI runs, so it is saved even if a
    /// display step throws.
    /// </summary>
    static void awardAchievement(string name) {
        saveAchievement(name);
        setAchievementMessage(name);

        // If message is moving - > stop
        if (MainMenu.showTrophy)
        {
            DrawTexure.instanceDrawTexure.StopCoroutine("ShownforSeconds");
            TimeUtils.instance.StopCoroutine("ActivateforSecondsMessages");
        }

        MainMenu.showTrophy = true;
        // The argument 2 is passed through to ShownforSeconds.
        DrawTexure.instanceDrawTexure.StartCoroutine("ShownforSeconds", 2);
        playAchievementSound();
    }
    // save accomplished achievement to the player preffs
    static void saveAchievement(string name) {
        UserPrefs.accomplish(name);
    }

    // set achievement message under the main menu button
    static void setAchievementMessage(string name)
    {     
        // The localization key is "Title_" plus the name with its spaces removed. For example,
        // "Der Bomber" looks up "Title_DerBomber", so string keys must follow that form.
        TimeUtils.instance.setMessageDown(MainMenu.LMan.getString("Title_" +name.Replace(" ",string.Empty)));
        MainMenu.showMovingDownMessage = true;
    }

    static void playAchievementSound() {

        DrawTexure.instanceDrawTexure.audioCtrl.playAchievementSound();
    }


    /// <summary>
    /// The escape key returns to scene index 0, the same target as BackToMenu.
    /// </summary>
    public void Update()
    {

        if (Input.GetKeyDown("escape"))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }
    }


    void onDestroy()
    {
        Application.Quit();
    }


}
