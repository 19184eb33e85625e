/*
 * Keeps the game's persistent settings and progress in Unity PlayerPrefs: a high score per mode,
 * sound and vibration switches, achievement flags with dates, and which tutorial tips are still to
 * be shown. Every member is static except Awake, so one instance in a scene loads the tip table,
 * which skipAllTips and resetTips then loop over. Methods that write keys call PlayerPrefs.Save
 * afterwards, except deleteAllPrefs. Tip state lives in two places: the skipTip keys on disk and
 * the isNormalTipShow flags in memory, which setTipBoolValue writes and doShowTip reads.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using System;
using System.Collections.Generic;
using System.Security;
 


public class UserPrefs : MonoBehaviour
{

	/// <summary>
	/// Holds the last stored best that checkHighScore read, used only for its comparison;
	/// getHighScore reads PlayerPrefs directly.
	/// </summary>
	private static int highScore = 0;

	private static bool sound; // true  = sound on, false = sound off.
	private static bool vibrate;

	/// <summary>
	/// Maps tip numbers to labels, filled with keys 0 to 18 by loadTips; its Count sets how far the
	/// loops in loadTips, skipAllTips and resetTips run.
	/// </summary>
	public static Dictionary<int, string> tips;
	public static Dictionary<int, string> tipsAM;
	public static Dictionary<int, string> tipsAC;

	/// <summary>
	/// One flag per tip number 0 to 18, where true means the tip should still be shown;
	/// setTipBoolValue writes these and doShowTip reads them.
	/// </summary>
	public static bool isNormalTipShow_0;
	public static bool isNormalTipShow_1;
	public static bool isNormalTipShow_2;
	public static bool isNormalTipShow_3;
	public static bool isNormalTipShow_4;
	public static bool isNormalTipShow_5;
	public static bool isNormalTipShow_6;
	public static bool isNormalTipShow_7;
	public static bool isNormalTipShow_8;
	public static bool isNormalTipShow_9;
	public static bool isNormalTipShow_10;
	public static bool isNormalTipShow_11;
	public static bool isNormalTipShow_12;
	public static bool isNormalTipShow_13;
	public static bool isNormalTipShow_14;
	public static bool isNormalTipShow_15;
	public static bool isNormalTipShow_16;
	public static bool isNormalTipShow_17;
	public static bool isNormalTipShow_18;

	public static bool isAmTipShow_0;
	public static bool isAmTipShow_1;
	public static bool isAmTipShow_2;
	public static bool isAmTipShow_3;
	public static bool isAmTipShow_4;
	public static bool isAcTipShow_0;
	public static bool isAcTipShow_1;
	public static bool isAcTipShow_2;
	public static bool isAcTipShow_3;
	public static bool isAcTipShow_4;
	public static bool isAcTipShow_5;
	public static bool isAcTipShow_6;
	public static bool isAcTipShow_7;

	/// <summary>
	/// Clears only the cached best; the stored high-score keys are left as they are.
	/// </summary>
	public static void reset () {
		highScore = 0;		
	}

	public static int getHighScore () {
		// Against-the-clock mode selects case 2 and its key; otherwise currentMode stays 0 and the
		// default "HighScore" key is read. A missing key yields 0.
		int currentMode = 0;

		if (MainMenu.isAgainstTheClockMode)
			currentMode = 2;
		switch (currentMode) {
		case 1:
			if (PlayerPrefs.HasKey ("HighScoreArcadeMode"))
				return PlayerPrefs.GetInt ("HighScoreArcadeMode");
			else
				return 0;
		case 2:
			if (PlayerPrefs.HasKey ("HighScoreAgaistTheClock"))
				return PlayerPrefs.GetInt ("HighScoreAgaistTheClock");
			else
				return 0;
		default:
			if (PlayerPrefs.HasKey ("HighScore"))
				return PlayerPrefs.GetInt ("HighScore");
			else
				return 0;
		}
	}

	/// <summary>
	/// Stores score as the new best for the current mode and returns true when it beats the stored
	/// value or when no value exists yet. Example: with 120 stored, a score of 150 writes 150 and
	/// returns true, while a score of 120 is not greater, so nothing is written and false is
	/// returned. With no key, even a score of 0 is saved as a record.
	/// </summary>
	public static bool checkHighScore (int score) {

		bool newRecord = false;

		int currentMode = 0;
		if (MainMenu.isAgainstTheClockMode)
			currentMode = 2;
		
		switch (currentMode) {
		case 1:
			// Arcade 
			if (PlayerPrefs.HasKey ("HighScoreArcadeMode")) {
				highScore = PlayerPrefs.GetInt ("HighScoreArcadeMode");
				if (score > highScore) {
					PlayerPrefs.SetInt ("HighScoreArcadeMode", score);
					newRecord = true;
				}
			} else {
				PlayerPrefs.SetInt ("HighScoreArcadeMode", score);
				newRecord = true;
			}
			PlayerPrefs.Save ();
			break;


		case 2:
			// Against the clock 
			if (PlayerPrefs.HasKey ("HighScoreAgaistTheClock")) {
				highScore = PlayerPrefs.GetInt ("HighScoreAgaistTheClock");
				if (score > highScore) {
					PlayerPrefs.SetInt ("HighScoreAgaistTheClock", score);
					newRecord = true;
				}
			} else {
				PlayerPrefs.SetInt ("HighScoreAgaistTheClock", score);
				newRecord = true;
			}
			PlayerPrefs.Save ();
			break;

		default:
			if (PlayerPrefs.HasKey ("HighScore")) {
				highScore = PlayerPrefs.GetInt ("HighScore");
				if (score > highScore) {
					PlayerPrefs.SetInt ("HighScore", score);
					newRecord = true;
				}
			} else {
				PlayerPrefs.SetInt ("HighScore", score);
				newRecord = true;
			}
			PlayerPrefs.Save ();
			break;
		}
		
		return newRecord;
	}

	/// <summary>
	/// Defaults to true when no "Sound" key exists, the key that soundOn and soundOff write. Any
	/// stored value other than 0 also counts as on.
	/// </summary>
	public static bool getSound () {
		sound = true;
		if (PlayerPrefs.HasKey("Sound") && PlayerPrefs.GetInt("Sound") == 0)
			sound = false;
		return sound;
	}

	/// <summary>
	/// Unmutes through DrawTexure.instanceDrawTexure.audioCtrl first, so that instance must exist
	/// when this runs. It then sets the shared playSound flag and stores 1, which getSound reads as
	/// on.
	/// </summary>
	public static void soundOn () {	
		DrawTexure.instanceDrawTexure.audioCtrl.unmute ();
		AudioController.playSound = true;
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.Save();	
	}

	/// <summary>
	/// Mirror of soundOn: mutes, clears playSound and stores 0, the only value getSound treats as
	/// off.
	/// </summary>
	public static void soundOff () {
		DrawTexure.instanceDrawTexure.audioCtrl.mute ();
		AudioController.playSound = false;
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Works like getSound: no key, or any nonzero value, means vibration is on, and only a stored
	/// 0 turns it off.
	/// </summary>
	public static bool getVibrate () {
		vibrate = true;
		if (PlayerPrefs.HasKey("Vibrate")) {
			if (PlayerPrefs.GetInt("Vibrate") == 0)
				vibrate = false;			
			return vibrate;
		}
		return vibrate;
	}

	public static void vibrateOn() {
		PlayerPrefs.SetInt("Vibrate", 1);
		PlayerPrefs.Save();
	}

	public static void vibrateOff() {
		PlayerPrefs.SetInt("Vibrate", 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Removes every key, including high scores, achievements and skipTip entries. The in-memory
	/// tip flags keep their values until loadTips runs again.
	/// </summary>
	public static void deleteAllPrefs () {
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Marks the achievement with three keys: its name set to "true", name+"Date" holding today's
	/// date as MM/dd/yyyy, and name+"New" set to "true". isAchievemntAccomplished reads the first
	/// key and isAchievemntAccomplishedNew reads the last.
	/// </summary>
	public static void accomplish (string achievement) {
		PlayerPrefs.SetString(achievement, "true");
		AchievementsData.setAchivementAccomplished (achievement);
		string accomplishDate = DateTime.Now.ToString("MM/dd/yyyy");
		PlayerPrefs.SetString(achievement + "Date", accomplishDate);
		PlayerPrefs.SetString(achievement + "New", "true");
		PlayerPrefs.Save();
	}
		
	/// <summary>
	/// Writes the same three keys as the overload above, but the Date key comes from the given
	/// date, in the same MM/dd/yyyy format.
	/// </summary>
	public static void accomplish (string achievement, DateTime accomplishDate) {
		PlayerPrefs.SetString(achievement, "true");
		AchievementsData.setAchivementAccomplished (achievement);
		string accomplishDateString = accomplishDate.ToString("MM/dd/yyyy");
		PlayerPrefs.SetString(achievement + "Date", accomplishDateString);
		PlayerPrefs.SetString(achievement + "New", "true");
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Only the exact, case-sensitive string "true" counts, so "True", "false" or a missing key all
	/// give false.
	/// </summary>
	public static bool isAchievemntAccomplished (string achievement) {
		if (PlayerPrefs.HasKey (achievement) && PlayerPrefs.GetString (achievement).Equals ("true")) {
			return true;
		} else {
			return false;
		}
	}

	public static bool isAchievemntAccomplishedNew (string achievement) {
		if (PlayerPrefs.HasKey (achievement + "New") && PlayerPrefs.GetString (achievement + "New").Equals ("true")) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Only achievements that already have a saved key are reset, with the name+"Date" key that
	/// accomplish writes.
	/// </summary>
	public static void resetAllAchievements (Dictionary<string, bool> accomplished) {
		foreach (var item in accomplished) {
			if (PlayerPrefs.HasKey (item.Key)) {
				PlayerPrefs.SetString(item.Key, "false");
				PlayerPrefs.SetString(item.Key + "Date", null);
				PlayerPrefs.SetString(item.Key + "New", "false");
				PlayerPrefs.Save();
			}
		}
	}




	/// <summary>
	/// Maps a tip number to its isNormalTipShow flag. Numbers outside 0 to 18 match no case and
	/// change nothing.
	/// </summary>
	public static void setTipBoolValue(int number, bool value) {
		switch (number) {
		case 0: 
			isNormalTipShow_0 = value;
			break;
		case 1: 
			isNormalTipShow_1 = value;
			break;
		case 2: 
			isNormalTipShow_2 = value;
			break;
		case 3: 
			isNormalTipShow_3 = value;
			break;
		case 4: 
			isNormalTipShow_4 = value;
			break;
		case 5: 
			isNormalTipShow_5 = value;
			break;
		case 6: 
			isNormalTipShow_6 = value;
			break;
		case 7: 
			isNormalTipShow_7 = value;
			break;
		case 8: 
			isNormalTipShow_8 = value;
			break;
		case 9: 
			isNormalTipShow_9 = value;
			break;
		case 10: 
			isNormalTipShow_10 = value;
			break;
		case 11: 
			isNormalTipShow_11 = value;
			break;
		case 12: 
			isNormalTipShow_12 = value;
			break;
		case 13: 
			isNormalTipShow_13 = value;
			break;
		case 14: 
			isNormalTipShow_14 = value;
			break;
		case 15: 
			isNormalTipShow_15 = value;
			break;
		case 16: 
			isNormalTipShow_16 = value;
			break;
		case 17: 
			isNormalTipShow_17 = value;
			break;
		case 18: 
			isNormalTipShow_18 = value;
			break;
		}
	}

	public static void loadTips () {
		tips = new Dictionary<int, string> ();
		tips.Add(0, "Welcome!");
		tips.Add(1, "BoostMeter!");
		tips.Add(2, "Swipe");
		tips.Add(3, "Powers");
		tips.Add(4, "Hit Red");
		tips.Add(5, "Timer");
		tips.Add(6, "Level");
		tips.Add(7, "Slow");
		tips.Add(8, "Bomb");
		tips.Add(9, "Boost");
		tips.Add(10, "Multi");
		tips.Add(11, "Lock");
		tips.Add(12, "Paint");
		tips.Add(13, "Get");
		tips.Add(14, "OverClock");
		tips.Add(15, "Full Slos");
		tips.Add(16, "Emergency");
		tips.Add(17, "Advance");
		tips.Add(18, "Expert");
		// A tip is shown when its skipTip key holds "false" or reads back empty. Unity PlayerPrefs
		// returns an empty string for a missing key, so tips that were never skipped count as
		// shown. Any other stored text, such as "true", hides the tip.
		for (int i = 0; i < tips.Count; i++) {
			if ((PlayerPrefs.HasKey ("skipTip" + i.ToString ()) && PlayerPrefs.GetString ("skipTip" + i.ToString ()).Equals ("false")) || (PlayerPrefs.GetString ("skipTip" + i.ToString ()).Equals (string.Empty))) {
				setTipBoolValue (i, true);
			} else {
				setTipBoolValue (i, false);
			}
		}
	}

	public static void skipTip (int numberTip)
	{
		// Saves the skip and clears the in-memory flag, so doShowTip returns false right away
		// without reloading.
		PlayerPrefs.SetString ("skipTip" + numberTip.ToString (), "true");
		setTipBoolValue (numberTip, false);
		PlayerPrefs.Save ();
	}

	public static void skipAllTips ()
	{
		// Tips 17 and 18 keep their current state, so they can still be shown after all the others
		// are skipped. loadTips must have run first, because tips supplies the count.
		for (int i = 0; i < tips.Count; i++) {
			if (i == 17 || i == 18)
				continue;
			PlayerPrefs.SetString ("skipTip" + i.ToString (), "true");
			setTipBoolValue (i, false);
		}
		PlayerPrefs.Save ();
	}

	public static void resetTips (bool allModes)
	{
		// Writes "false" for every tip, which loadTips also reads as show, and sets each flag back
		// to true.
		for (int i = 0; i < tips.Count; i++) {
			PlayerPrefs.SetString ("skipTip" + i.ToString (), "false");
			setTipBoolValue (i, true);
		}		
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Returns the flag last set by loadTips, skipTip, skipAllTips or resetTips; any number outside
	/// 0 to 18 gives false.
	/// </summary>
	public static bool doShowTip(int numberTip) {
		switch (numberTip) {
		case 0:
			if (isNormalTipShow_0)
				return true;
			else
				return false;				
		case 1:
			if (isNormalTipShow_1)
				return true;
			else
				return false;				
		case 2:
			if (isNormalTipShow_2)
				return true;
			else
				return false;				
		case 3:
			if (isNormalTipShow_3)
				return true;
			else
				return false;				
		case 4:
			if (isNormalTipShow_4)
				return true;
			else
				return false;				
		case 5:
			if (isNormalTipShow_5)
				return true;
			else
				return false;				
		case 6:
			if (isNormalTipShow_6)
				return true;
			else
				return false;				
		case 7:
			if (isNormalTipShow_7)
				return true;
			else
				return false;				
		case 8:
			if (isNormalTipShow_8)
				return true;
			else
				return false;				
		case 9:
			if (isNormalTipShow_9)
				return true;
			else
				return false;				
		case 10:
			if (isNormalTipShow_10)
				return true;
			else
				return false;				
		case 11:
			if (isNormalTipShow_11)
				return true;
			else
				return false;				
		case 12:
			if (isNormalTipShow_12)
				return true;
			else
				return false;				
		case 13:
			if (isNormalTipShow_13)
				return true;
			else
				return false;				
		case 14:
			if (isNormalTipShow_14)
				return true;
			else
				return false;				
		case 15:
			if (isNormalTipShow_15)
				return true;
			else
				return false;				
		case 16:
			if (isNormalTipShow_16)
				return true;
			else
				return false;				
		case 17:
			if (isNormalTipShow_17)
				return true;
			else
				return false;				
		case 18:
			if (isNormalTipShow_18)
				return true;
			else
				return false;				
		default:
			return false;
		}
	}

	/// <summary>
	/// Fills tips and the show flags when the component wakes, so later calls to skipAllTips,
	/// resetTips or doShowTip find them loaded.
	/// </summary>
	public void Awake ()
	{
		loadTips ();
	}
}
