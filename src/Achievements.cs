/*
 * Shows which achievements are earned. Each of the thirty achievements has two Image objects: a
 * plain one for the unearned state and one ending in _a for the earned state. Start turns on
 * exactly one image of each pair, based on the matching AchievementsData.is_achievements_ flag.
 * This class only reads the flags; AchievementManager does the awarding. BackToMenu leaves the
 * screen by loading build index 0, the same scene that AchievementManager.Update loads when escape
 * is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All sixty Image fields must be assigned in the Inspector. Start uses each one without a check,
/// so a single missing reference throws at its pair and leaves every later pair in whatever active
/// state the scene gave it.
/// </summary>
public class Achievements : MonoBehaviour {

    #region номера ачиво
    /// <summary>
    /// Unearned images, numbered 00 to 29 in the same order as the cases of
    /// AchievementManager.checkAchievement, from Der Bomber to Club 100K. Each stays active only
    /// while its flag is false.
    /// </summary>
    public Image Der_Bomber_00;
	public Image Paint_Job_01;
	public Image Tap_Out_02;
	public Image Vacuum_Cleaner_03;
	public Image Double_Up_04;
	public Image Slow_Mo_Whizz_05;
	public Image Middle_Class_Hero_06;
	public Image Last_Stand_07;
	public Image Narrow_Escape_08;
	public Image Locksmith_09;
	public Image Over_The_Top_10;
	public Image Underachiever_11;
	public Image Tap_Dancer_12;
	public Image Combo_Master_13;
	public Image Blox_Ninja_14;
	public Image Blaze_Of_Glory_15;
	public Image Reborn_16;
	public Image Power_User_17;
	public Image High_Yield_18;
	public Image Artful_Dodger_19;
	public Image Blockbuster_20;
	public Image Master_Sweeper_21;
	public Image Against_The_Odds_22;
	public Image High_Margins_23;
	public Image Rollercoaster_24;
	public Image Pacifist_25;
	public Image Big_League_Player_26;
	public Image No_Lock_Doors_27;
	public Image Virtuoso_28;
	public Image Club_100K_29;



    /// <summary>
    /// Earned images. Each _a field pairs with the plain field of the same name and number above,
    /// and Start keeps it active only while that flag is true.
    /// </summary>
    public Image Der_Bomber_00_a;
    public Image Paint_Job_01_a;
    public Image Tap_Out_02_a;
    public Image Vacuum_Cleaner_03_a;
    public Image Double_Up_04_a;
    public Image Slow_Mo_Whizz_05_a;
    public Image Middle_Class_Hero_06_a;
    public Image Last_Stand_07_a;
    public Image Narrow_Escape_08_a;
    public Image Locksmith_09_a;
    public Image Over_The_Top_10_a;
    public Image Underachiever_11_a;
    public Image Tap_Dancer_12_a;
    public Image Combo_Master_13_a;
    public Image Blox_Ninja_14_a;
    public Image Blaze_Of_Glory_15_a;
    public Image Reborn_16_a;
    public Image Power_User_17_a;
    public Image High_Yield_18_a;
    public Image Artful_Dodger_19_a;
    public Image Blockbuster_20_a;
    public Image Master_Sweeper_21_a;
    public Image Against_The_Odds_22_a;
    public Image High_Margins_23_a;
    public Image Rollercoaster_24_a;
    public Image Pacifist_25_a;
    public Image Big_League_Player_26_a;
    public Image No_Lock_Doors_27_a;
    public Image Virtuoso_28_a;
    public Image Club_100K_29_a;
    #endregion

	/// <summary>
	/// Runs once, when the component first starts, so the pairs show the flags as they were at that
	/// moment. Nothing here refreshes them if a flag changes while the scene stays open. Adding an
	/// achievement means adding two fields above and one more block of this shape.
	/// </summary>
	void Start () {
          // Each branch sets both images of the pair, so the result does not depend on how they
          // were left active in the scene. For example, with the flag true, Der_Bomber_00 is
          // hidden and Der_Bomber_00_a is shown.
          if (AchievementsData.is_achievements_Der_Bomber_00)
          {
              Der_Bomber_00.gameObject.SetActive(false);
              Der_Bomber_00_a.gameObject.SetActive(true);

          }
          else {
              Der_Bomber_00.gameObject.SetActive(true);
              Der_Bomber_00_a.gameObject.SetActive(false);
          }
          // Paint Job is the only case in checkAchievement that adds param to its own counter
          // before comparing. It then uses a strict greater-than against
          // Const.PAINTJOB_ACHIEVEMENT_PARAM.
          if (AchievementsData.is_achievements_Paint_Job_01)
          {
              Paint_Job_01.gameObject.SetActive(false);
              Paint_Job_01_a.gameObject.SetActive(true);
          }
          else
          {
              Paint_Job_01.gameObject.SetActive(true);
              Paint_Job_01_a.gameObject.SetActive(false);
          }
          // Tap Out keeps no counter: checkAchievement compares only the single param it is given
          // against Const.TAPOUT_ACHIEVEMENT_PARAM.
          if (AchievementsData.is_achievements_Tap_Out_02)
          {
              Tap_Out_02.gameObject.SetActive(false);
              Tap_Out_02_a.gameObject.SetActive(true);
          }
          else
          {
              Tap_Out_02.gameObject.SetActive(true);
              Tap_Out_02_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Vacuum_Cleaner_03)
          {
              Vacuum_Cleaner_03.gameObject.SetActive(false);
              Vacuum_Cleaner_03_a.gameObject.SetActive(true);
          }
          else
          {
              Vacuum_Cleaner_03.gameObject.SetActive(true);
              Vacuum_Cleaner_03_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Double_Up_04)
          {
              Double_Up_04.gameObject.SetActive(false);
              Double_Up_04_a.gameObject.SetActive(true);
          }
          else
          {
              Double_Up_04.gameObject.SetActive(true);
              Double_Up_04_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Slow_Mo_Whizz_05)
          {
              Slow_Mo_Whizz_05.gameObject.SetActive(false);
              Slow_Mo_Whizz_05_a.gameObject.SetActive(true);
          }
          else
          {
              Slow_Mo_Whizz_05.gameObject.SetActive(true);
              Slow_Mo_Whizz_05_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Middle_Class_Hero_06)
          {
              Middle_Class_Hero_06.gameObject.SetActive(false);
              Middle_Class_Hero_06_a.gameObject.SetActive(true);
          }
          else
          {
              Middle_Class_Hero_06.gameObject.SetActive(true);
              Middle_Class_Hero_06_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Last_Stand_07)
          {
              Last_Stand_07.gameObject.SetActive(false);
              Last_Stand_07_a.gameObject.SetActive(true);
          }
          else
          {
              Last_Stand_07.gameObject.SetActive(true);
              Last_Stand_07_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Narrow_Escape_08)
          {
              Narrow_Escape_08.gameObject.SetActive(false);
              Narrow_Escape_08_a.gameObject.SetActive(true);
          }
          else
          {
              Narrow_Escape_08.gameObject.SetActive(true);
              Narrow_Escape_08_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Locksmith_09)
          {
              Locksmith_09.gameObject.SetActive(false);
              Locksmith_09_a.gameObject.SetActive(true);
          }
          else
          {
              Locksmith_09.gameObject.SetActive(true);
              Locksmith_09_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Over_The_Top_10)
          {
              Over_The_Top_10.gameObject.SetActive(false);
              Over_The_Top_10_a.gameObject.SetActive(true);
          }
          else
          {
              Over_The_Top_10.gameObject.SetActive(true);
              Over_The_Top_10_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Underachiever_11)
          {
              Underachiever_11.gameObject.SetActive(false);
              Underachiever_11_a.gameObject.SetActive(true);
          }
          else
          {
              Underachiever_11.gameObject.SetActive(true);
              Underachiever_11_a.gameObject.SetActive(false);
          }
          // For Tap Dancer, a failed check in checkAchievement also sets both
          // AchievementsData.isTapDancerAchievement flags back to false.
          if (AchievementsData.is_achievements_Tap_Dancer_12)
          {
              Tap_Dancer_12.gameObject.SetActive(false);
              Tap_Dancer_12_a.gameObject.SetActive(true);
          }
          else
          {
              Tap_Dancer_12.gameObject.SetActive(true);
              Tap_Dancer_12_a.gameObject.SetActive(false);
          }
          // Combo Master needs two things: Scoring.score minus param at or above
          // Const.COMBOMASTER_ACHIEVEMENT_PARAM, and a counter of at least 3. A failed check
          // zeroes both the counter and comboMasterTempScore.
          if (AchievementsData.is_achievements_Combo_Master_13)
          {
              Combo_Master_13.gameObject.SetActive(false);
              Combo_Master_13_a.gameObject.SetActive(true);
          }
          else
          {
              Combo_Master_13.gameObject.SetActive(true);
              Combo_Master_13_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Blox_Ninja_14)
          {
              Blox_Ninja_14.gameObject.SetActive(false);
              Blox_Ninja_14_a.gameObject.SetActive(true);
          }
          else
          {
              Blox_Ninja_14.gameObject.SetActive(true);
              Blox_Ninja_14_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Blaze_Of_Glory_15)
          {
              Blaze_Of_Glory_15.gameObject.SetActive(false);
              Blaze_Of_Glory_15_a.gameObject.SetActive(true);
          }
          else
          {
              Blaze_Of_Glory_15.gameObject.SetActive(true);
              Blaze_Of_Glory_15_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Reborn_16)
          {
              Reborn_16.gameObject.SetActive(false);
              Reborn_16_a.gameObject.SetActive(true);
          }
          else
          {
              Reborn_16.gameObject.SetActive(true);
              Reborn_16_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Power_User_17)
          {
              Power_User_17.gameObject.SetActive(false);
              Power_User_17_a.gameObject.SetActive(true);
          }
          else
          {
              Power_User_17.gameObject.SetActive(true);
              Power_User_17_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_High_Yield_18)
          {
              High_Yield_18.gameObject.SetActive(false);
              High_Yield_18_a.gameObject.SetActive(true);
          }
          else
          {
              High_Yield_18.gameObject.SetActive(true);
              High_Yield_18_a.gameObject.SetActive(false);
          }
          // Besides param reaching Const.ARTFULDODGER_ACHIEVEMENT_PARAM, Artful Dodger requires
          // Scoring.currentWarns to be 0 at the moment of the check.
          if (AchievementsData.is_achievements_Artful_Dodger_19)
          {
              Artful_Dodger_19.gameObject.SetActive(false);
              Artful_Dodger_19_a.gameObject.SetActive(true);
          }
          else
          {
              Artful_Dodger_19.gameObject.SetActive(true);
              Artful_Dodger_19_a.gameObject.SetActive(false);
          }
          // Blockbuster, like Against The Odds, Rollercoaster, Pacifist and Virtuoso below, tests
          // Scoring.score minus param, so param acts as a baseline score. For instance, a score of
          // 1500 with param 400 gives 1100 to compare against the constant.
          if (AchievementsData.is_achievements_Blockbuster_20)
          {
              Blockbuster_20.gameObject.SetActive(false);
              Blockbuster_20_a.gameObject.SetActive(true);
          }
          else
          {
              Blockbuster_20.gameObject.SetActive(true);
              Blockbuster_20_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Master_Sweeper_21)
          {
              Master_Sweeper_21.gameObject.SetActive(false);
              Master_Sweeper_21_a.gameObject.SetActive(true);
          }
          else
          {
              Master_Sweeper_21.gameObject.SetActive(true);
              Master_Sweeper_21_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Against_The_Odds_22)
          {
              Against_The_Odds_22.gameObject.SetActive(false);
              Against_The_Odds_22_a.gameObject.SetActive(true);
          }
          else
          {
              Against_The_Odds_22.gameObject.SetActive(true);
              Against_The_Odds_22_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_High_Margins_23)
          {
              High_Margins_23.gameObject.SetActive(false);
              High_Margins_23_a.gameObject.SetActive(true);
          }
          else
          {
              High_Margins_23.gameObject.SetActive(true);
              High_Margins_23_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Rollercoaster_24)
          {
              Rollercoaster_24.gameObject.SetActive(false);
              Rollercoaster_24_a.gameObject.SetActive(true);
          }
          else
          {
              Rollercoaster_24.gameObject.SetActive(true);
              Rollercoaster_24_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Pacifist_25)
          {
              Pacifist_25.gameObject.SetActive(false);
              Pacifist_25_a.gameObject.SetActive(true);
          }
          else
          {
              Pacifist_25.gameObject.SetActive(true);
              Pacifist_25_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Big_League_Player_26)
          {
              Big_League_Player_26.gameObject.SetActive(false);
              Big_League_Player_26_a.gameObject.SetActive(true);
          }
          else
          {
              Big_League_Player_26.gameObject.SetActive(true);
              Big_League_Player_26_a.gameObject.SetActive(false);
          }
          // The field and flag say No_Lock_Doors, but AchievementManager checks the name "No
          // Locked Doors", so a search for one spelling will not find the other.
          if (AchievementsData.is_achievements_No_Lock_Doors_27)
          {
              No_Lock_Doors_27.gameObject.SetActive(false);
              No_Lock_Doors_27_a.gameObject.SetActive(true);
          }
          else
          {
              No_Lock_Doors_27.gameObject.SetActive(true);
              No_Lock_Doors_27_a.gameObject.SetActive(false);
          }
          if (AchievementsData.is_achievements_Virtuoso_28)
          {
              Virtuoso_28.gameObject.SetActive(false);
              Virtuoso_28_a.gameObject.SetActive(true);
          }
          else
          {
              Virtuoso_28.gameObject.SetActive(true);
              Virtuoso_28_a.gameObject.SetActive(false);
          }
          // This is the last pair. A thirty-first achievement would need its own flag in
          // AchievementsData as well as two new Image fields.
          if (AchievementsData.is_achievements_Club_100K_29)
          {
              Club_100K_29.gameObject.SetActive(false);
              Club_100K_29_a.gameObject.SetActive(true);
          }
          else
          {
              Club_100K_29.gameObject.SetActive(true);
              Club_100K_29_a.gameObject.SetActive(false);
          }
	}
	
    /// <summary>
    /// Loads the scene at build index 0 in the default single mode, which unloads this scene along
    /// with its images.
    /// </summary>
    public void BackToMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
}
