/*
 * Holds achievement state in static fields. Awake builds the index-to-name table, loads which
 * achievements UserPrefs reports as accomplished (with their stored dates) into a name-keyed
 * dictionary and the matching per-index bool fields, and fills the description texts. The per-game
 * counters and flags are public for other code to use, and both Awake and init zero them.
 * setAchivementAccomplished and resetAccomplished keep the accomplished dictionary and the bool
 * fields in step, and resetAccomplished also passes the dictionary to UserPrefs. Every table stays
 * null until Awake has run, so the static methods that loop over achievements need an instance to
 * have woken first.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementsData : MonoBehaviour {

	/// <summary>
	/// Maps each index from 0 to 29 to its display name. The loops below look names up by index
	/// from 0 to Count - 1, so the keys must stay contiguous from 0 and match the cases in
	/// setAchievementBoolValue.
	/// </summary>
	public static Dictionary<int, string> achievements = null;

	/// <summary>
	/// Accomplished flag per display name. Awake loads it from UserPrefs, and
	/// setAchivementAccomplished and resetAccomplished change it in memory.
	/// </summary>
	public static Dictionary<string, bool> accomplished = null;

	/// <summary>
	/// The keys are the same strings as the values in achievements, so a name taken from that table
	/// finds its description text.
	/// </summary>
	public static Dictionary<string, string> description = null;
	
	/// <summary>
	/// Holds the stored date string under the key name + "Date", but only for achievements that
	/// were accomplished when Awake ran. Achievements that were not accomplished have no entry, so
	/// indexing this dictionary for them throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<string, string> dates = null;

	/// <summary>
	/// Per-game progress counters, timer flags and temporary scores for individual achievements.
	/// Nothing in this class increments them; Awake and init only zero them, and those two methods
	/// must list the same fields.
	/// </summary>
	public static int paintJobAchievementCounter = 0;
	public static int vacuumCleanerAchievementCounter = 0;
	public static int derBomberAchievementCounter = 0;
	public static int doubleUpAchievementCounter = 0;
	public static int bloxNinjaAchievementCounter = 0;
	public static int slowMoWhizzAchievementCounter = 0;
	public static int locksmithAchievementCounter = 0;
	public static bool isAfterEmergencyMode = false;
	public static int blazeofGloryAchievementCounter = 0;
	public static int againstTheOddsAchievementCounter = 0;
	public static int overTheTopAchievementCounter = 0;
	public static int highMarginsAchievementCounter = 0;
	public static int rollercoasterAchievementCounter = 0;
	public static int middleClassHeroAchievementCounter = 0;
	public static int underachieverAchievementCounter = 0;
	public static int blockbusterAchievementCounter = 0;
	public static bool isBlockbusterAchievementTimerActive = false;
	public static bool isTapOutAchievementTimerActive = false;
	public static bool isHighYieldAchievementTimerActive = false;
	public static int paintGetComboCounter = 0;
	public static bool isComboMasterAchievementTimerActive = false;
	public static int comboMasterAchievementCounter = 0;
	public static int comboMasterTempScore = 0;
	public static int tapDanceAchievementCounter = 0;
	public static bool isTapDancerAchievementSwipeUsed = false;
	public static bool isTapDancerAchievementGetUsed = false;
	public static int masterSweeperAchievementCounter = 0;
	public static int powerUserAchievementCounter = 0;
	public static int virtuosoTempScore = 0;
	public static bool isFriendlyBlockMissed = false;
	public static bool isBombUsed = false;
	public static int pacifistTempScore = 0;

	/// <summary>
	/// Writes value into the bool field whose suffix matches number, so 9 sets
	/// is_achievements_Locksmith_09. Numbers outside 0 to 29 fall to default and change nothing.
	/// </summary>
	public static void setAchievementBoolValue(int number, bool value){
		switch(number){
		case 0: // Der Bomber
			is_achievements_Der_Bomber_00 = value;
			break;
		case 1: 
			is_achievements_Paint_Job_01 = value;
			break;
		case 2:
			is_achievements_Tap_Out_02 = value;
			break;
		case 3: 
			is_achievements_Vacuum_Cleaner_03 = value;
			break;
		case 4: 
			is_achievements_Double_Up_04 = value;
			break;
		case 5: 
			is_achievements_Slow_Mo_Whizz_05 = value;
			break;
		case 6: 
			is_achievements_Middle_Class_Hero_06 = value;
			break;
		case 7: 
			is_achievements_Last_Stand_07 = value;
			break;
		case 8: 
			is_achievements_Narrow_Escape_08 = value;
			break;
		case 9: 
			is_achievements_Locksmith_09 = value;
			break;
		case 10: 
			is_achievements_Over_The_Top_10 = value;
			break;
		case 11: 
			is_achievements_Underachiever_11 = value;
			break;
		case 12: 
			is_achievements_Tap_Dancer_12 = value;
			break;
		case 13: 
			is_achievements_Combo_Master_13 = value;
			break;
		case 14: 
			is_achievements_Blox_Ninja_14 = value;
			break;
		case 15: 
			is_achievements_Blaze_Of_Glory_15 = value;
			break;
		case 16:
			is_achievements_Reborn_16 = value;
			break;
		case 17: 
			is_achievements_Power_User_17 = value;
			break;
		case 18:
			is_achievements_High_Yield_18= value;
			break;
		case 19: 
			is_achievements_Artful_Dodger_19 = value;
			break;
		case 20: 
			is_achievements_Blockbuster_20 = value;
			break;
		case 21: 
			is_achievements_Master_Sweeper_21 = value;
			break;
		case 22: 
			is_achievements_Against_The_Odds_22 = value;
			break;
		case 23: 
			is_achievements_High_Margins_23 = value;
			break;
		case 24: 
			is_achievements_Rollercoaster_24 = value;
			break;
		case 25: 
			is_achievements_Pacifist_25 = value;
			break;
		case 26: 
			is_achievements_Big_League_Player_26 = value;
			break;
		case 27: 
			is_achievements_No_Lock_Doors_27 = value;
			break;
		case 28: 
			is_achievements_Virtuoso_28 = value;
			break;
		case 29: 
			is_achievements_Club_100K_29 = value;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Per-index mirrors of the accomplished dictionary. Awake, resetAccomplished and
	/// setAchivementAccomplished set them here through setAchievementBoolValue.
	/// </summary>
	public static bool is_achievements_Der_Bomber_00 = false; // 0
	public static bool is_achievements_Paint_Job_01 = false; // 1
	public static bool is_achievements_Tap_Out_02 = false; // 2
	public static bool is_achievements_Vacuum_Cleaner_03 = false; // 3
	public static bool is_achievements_Double_Up_04 = false; // 4
	public static bool is_achievements_Slow_Mo_Whizz_05 = false; // 5
	public static bool is_achievements_Middle_Class_Hero_06 = false; // 6
	public static bool is_achievements_Last_Stand_07 = false; // 7
	public static bool is_achievements_Narrow_Escape_08 = false; // 8
	public static bool is_achievements_Locksmith_09 = false; // 9
	public static bool is_achievements_Over_The_Top_10 = false; // 10
	public static bool is_achievements_Underachiever_11 = false; // 11
	public static bool is_achievements_Tap_Dancer_12 = false; // 12
	public static bool is_achievements_Combo_Master_13 = false; // 13
	public static bool is_achievements_Blox_Ninja_14 = false; // 14
	public static bool is_achievements_Blaze_Of_Glory_15 = false; // 15
	public static bool is_achievements_Reborn_16 = false; // 16
	public static bool is_achievements_Power_User_17 = false; // 17
	public static bool is_achievements_High_Yield_18 = false; // 18
	public static bool is_achievements_Artful_Dodger_19 = false; // 19
	public static bool is_achievements_Blockbuster_20 = false; // 20
	public static bool is_achievements_Master_Sweeper_21 = false; // 21
	public static bool is_achievements_Against_The_Odds_22 = false; // 22
	public static bool is_achievements_High_Margins_23 = false; // 23
	public static bool is_achievements_Rollercoaster_24 = false; // 24
	public static bool is_achievements_Pacifist_25 = false; // 25
	public static bool is_achievements_Big_League_Player_26 = false; // 26
	public static bool is_achievements_No_Lock_Doors_27 = false; // 27
	public static bool is_achievements_Virtuoso_28 = false; // 28
	public static bool is_achievements_Club_100K_29 = false; // 29
	
	/// <summary>
	/// Runs each time an instance wakes. It zeroes the per-game state and rebuilds every table with
	/// new dictionaries, so any in-memory changes to accomplished are replaced by what UserPrefs
	/// reports.
	/// </summary>
	public void Awake() {
		paintJobAchievementCounter = 0;
		vacuumCleanerAchievementCounter = 0;
		derBomberAchievementCounter = 0;
		doubleUpAchievementCounter = 0;
		bloxNinjaAchievementCounter = 0;
		slowMoWhizzAchievementCounter = 0;
		locksmithAchievementCounter = 0;
		isAfterEmergencyMode = false;
		blazeofGloryAchievementCounter = 0;
		againstTheOddsAchievementCounter = 0;
		overTheTopAchievementCounter = 0;
		highMarginsAchievementCounter = 0;
		rollercoasterAchievementCounter = 0;
		middleClassHeroAchievementCounter = 0;
		underachieverAchievementCounter = 0;
		blockbusterAchievementCounter = 0;
		isBlockbusterAchievementTimerActive = false;
		isTapOutAchievementTimerActive = false;
		isHighYieldAchievementTimerActive = false;
		paintGetComboCounter = 0;
		isComboMasterAchievementTimerActive = false;
		comboMasterAchievementCounter = 0;
		comboMasterTempScore = 0;
		tapDanceAchievementCounter = 0;
		isTapDancerAchievementSwipeUsed = false;
		isTapDancerAchievementGetUsed = false;
		masterSweeperAchievementCounter = 0;
		powerUserAchievementCounter = 0;
		virtuosoTempScore = 0;
		isFriendlyBlockMissed = false;
		isBombUsed = false;
		pacifistTempScore = 0;
	
		// These indices must stay in step with the cases in setAchievementBoolValue and the field
		// suffixes. Dictionary.Add throws ArgumentException on a duplicate key, so repeating an
		// index or a name fails here.
		achievements = new Dictionary<int, string>();
		
		achievements.Add(0, "Der Bomber");
		achievements.Add (1, "Paint Job");
		achievements.Add (2, "Tap Out");
		achievements.Add (3, "Vacuum Cleaner");
		achievements.Add (4, "Double Up");
		achievements.Add (5, "Slow Mo Whizz");
		achievements.Add (6, "Middle Class Hero");
		achievements.Add (7, "Last Stand");
		achievements.Add (8, "Narrow Escape");
		achievements.Add (9, "Locksmith");
		achievements.Add (10, "Over The Top");
		achievements.Add (11, "Underachiever");
		achievements.Add (12, "Tap Dancer");
		achievements.Add (13, "Combo Master");
		achievements.Add (14, "Blox Ninja");
		achievements.Add (15, "Blaze Of Glory");
		achievements.Add (16, "Reborn");
		achievements.Add (17, "Power User");
		achievements.Add (18, "High Yield");
		achievements.Add (19, "Artful Dodger");
		achievements.Add (20, "Blockbuster");
		achievements.Add (21, "Master Sweeper");
		achievements.Add (22, "Against The Odds");
		achievements.Add (23, "High Margins");
		achievements.Add (24, "Rollercoaster");
		achievements.Add (25, "Pacifist");
		achievements.Add (26, "Big League Player");
		achievements.Add (27, "No Locked Doors");
		achievements.Add (28, "Virtuoso");
		achievements.Add (29, "Club 100K");

		accomplished = new Dictionary<string, bool>();
		dates = new Dictionary<string, string> ();
		// Loads each achievement's state by index, so every key from 0 to Count - 1 must exist in
		// achievements. The else branch also writes false to the bool field, so a static field
		// left true from an earlier load does not carry over.
		for (int i = 0; i < achievements.Count; i++) {
			if (UserPrefs.isAchievemntAccomplished (achievements [i])) {
				accomplished.Add (achievements [i], true);
				setAchievementBoolValue (i, true);
				// The key is the name plus "Date", so "Locksmith" reads the PlayerPrefs key
				// "LocksmithDate".
				dates.Add (achievements [i] + "Date", PlayerPrefs.GetString (achievements [i] + "Date"));
			} else {
				accomplished.Add (achievements [i], false);
				setAchievementBoolValue (i, false);
			}
		}

		// Each {0:#,0} format prints the number with the current culture's group separators and no
		// decimals. Where the separator is a comma, 100000 becomes "100,000" and 5 stays "5".
		description = new Dictionary<string, string>();
		
		description.Add("Der Bomber", string.Format ("Activate “Bomb” {0:#,0} times in a single game", 10));
		description.Add("Paint Job", string.Format ("Turn {0:#,0}+ Neutral Blocks into Blue blox during a single game", 50));
		description.Add("Tap Out", string.Format ("Accumulate {0:#,0} warnings in 3 seconds", 3));
		description.Add("Vacuum Cleaner", string.Format ("Activate “Get” Power {0:#,0} times in a single game", 10));
		description.Add("Double Up", string.Format ("Activate “Score Multiplier” {0:#,0} times in a single game", 10));
		description.Add("Slow Mo Whizz", string.Format ("Activate “Slow” Power {0:#,0} times in a single game", 10));
		description.Add("Middle Class Hero", string.Format("Collect {0:#,0} Blue blocks in Mid Boost Meter", 100));
		description.Add("Last Stand", "Use “Lock” when Boost Meter is at 10 percent or lower");
		description.Add("Narrow Escape", "Use “Boost” when Boost Meter is at 10 percent or lower");
		description.Add("Locksmith", string.Format ("Activate “Lock” {0:#,0} times in a single game", 10));
		description.Add("Over The Top", string.Format ("Spend {0:#,0}+ seconds in Overclock mode during a single game", 60));
		description.Add("Underachiever", string.Format ("Collect {0:#,0} Blue blocks in Low Boost meter", 100));
		description.Add("Tap Dancer", string.Format ("Score a {0:#,0}-point streak without using swipes or “Get”", 500));
		description.Add("Combo Master", string.Format ("Use a combination of three or more Powers to score {0:#,0} points in five seconds", 500));
		description.Add("Blox Ninja", string.Format ("Collect {0:#,0} Blue Blox in a single game", 500));
		description.Add("Blaze Of Glory", string.Format ("Collect at least {0:#,0} Blue blox after “Emergency State” (Lazy Mode)", 100));
		description.Add("Reborn", "Make it through “Emergency State” without dying (Lazy Mode)");
		description.Add("Power User", string.Format ("Use {0:#,0} Powers of any kind in a single game", 50));
		description.Add("High Yield", string.Format ("Use a “Paint + Get” combo {0:#,0} times in a single game", 5));
		description.Add("Artful Dodger", string.Format ("Score {0:#,0} points without hitting a Red block", 5000));
		description.Add("Blockbuster", string.Format ("Score {0:#,0} points in four seconds", 1000));
		description.Add("Master Sweeper", string.Format ("Collect {0:#,0} Blue blocks with a single swipe", 20));
		description.Add("Against The Odds", string.Format ("Score {0:#,0} points while in Emergency State (Lazy Mode)", 250));
		description.Add("High Margins", string.Format ("Build x8 multiplier {0:#,0} times in a single game", 5));
		description.Add("Rollercoaster", string.Format ("Score {0:#,0} points at highest speed", 15000));
		description.Add("Pacifist", string.Format ("Score {0:#,0} points without using Bomb Power", 10000));
		description.Add("Big League Player", string.Format ("Score {0:#,0}+ points in a single game", 50000));
		description.Add("No Locked Doors", string.Format ("Survive for {0:#,0} minutes without using Lock Power", 5));
		description.Add("Virtuoso", string.Format ("Score {0:#,0} points without missing a single Blue block", 5000));
		description.Add("Club 100K", string.Format("Score {0:#,0} points in a single game", 100000));
	}

	/// <summary>
	/// Clears every achievement by index in both the accomplished dictionary and the bool fields,
	/// then passes the whole dictionary to UserPrefs.resetAllAchievements. It needs Awake to have
	/// built achievements and accomplished; otherwise the loop hits a null reference.
	/// </summary>
	public static void resetAccomplished(){
		for (int i = 0; i < achievements.Count; i++) {
			// Assigning through the indexer overwrites the existing entry instead of adding a new
			// one, so it cannot throw on a key that is already present.
			accomplished[achievements[i]] = false;
			setAchievementBoolValue(i, false);
		}
		UserPrefs.resetAllAchievements (accomplished);
	}

	/// <summary>
	/// Marks one achievement as accomplished by display name, in memory only; this code does not
	/// write to UserPrefs or dates. The indexer adds the name if it is not already a key, so an
	/// unknown name lands in accomplished but matches no index in the loop and sets no bool field.
	/// </summary>
	public static void setAchivementAccomplished(string achievement){
		accomplished [achievement] = true;
		// Scans all indices without stopping at the first match. The names in achievements are all
		// distinct, so at most one bool field is set.
		for(int i = 0; i < achievements.Count; i++){
			if(achievements[i] == achievement){
				setAchievementBoolValue(i, true);
			}
		}
	}

	/// <summary>
	/// Counts from UserPrefs, not from the accomplished dictionary. A name marked only through
	/// setAchivementAccomplished is counted only once UserPrefs also reports it as accomplished.
	/// </summary>
	public static int getNumberAccomplished(){
		int count = 0;
		for(int i = 0; i < achievements.Count; i++){
			if(UserPrefs.isAchievemntAccomplished(achievements[i])){
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Zeroes the same per-game counters and flags as the first block of Awake, without rebuilding
	/// the tables or rereading UserPrefs, so it can be called on the class between games. A field
	/// added to one list needs adding to the other.
	/// </summary>
	public static void init() {
		paintJobAchievementCounter = 0;
		vacuumCleanerAchievementCounter = 0;
		derBomberAchievementCounter = 0;
		doubleUpAchievementCounter = 0;
		bloxNinjaAchievementCounter = 0;
		slowMoWhizzAchievementCounter = 0;
		locksmithAchievementCounter = 0;
		isAfterEmergencyMode = false;
		blazeofGloryAchievementCounter = 0;
		againstTheOddsAchievementCounter = 0;
		overTheTopAchievementCounter = 0;
		highMarginsAchievementCounter = 0;
		rollercoasterAchievementCounter = 0;
		middleClassHeroAchievementCounter = 0;
		underachieverAchievementCounter = 0;
		blockbusterAchievementCounter = 0;
		isBlockbusterAchievementTimerActive = false;
		isTapOutAchievementTimerActive = false;
		isHighYieldAchievementTimerActive = false;
		paintGetComboCounter = 0;
		isComboMasterAchievementTimerActive = false;
		comboMasterAchievementCounter = 0;
		comboMasterTempScore = 0;
		tapDanceAchievementCounter = 0;
		isTapDancerAchievementSwipeUsed = false;
		isTapDancerAchievementGetUsed = false;
		masterSweeperAchievementCounter = 0;
		powerUserAchievementCounter = 0;
		virtuosoTempScore = 0;
		isFriendlyBlockMissed = false;
		isBombUsed = false;
		pacifistTempScore = 0;
	}

		
}
