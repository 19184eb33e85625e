/*
 * Runs the main menu. Awake sizes the screen, picks a UI language and number culture, and
 * publishes this instance. Start restores the music, sound and vibration toggles from PlayerPrefs
 * and sets the starting speed from the saved high score. The mode buttons reset the static game
 * state through Restart, then load the game scene asynchronously while OnGUI drains the pressed
 * button's fill. Most fields are static so the game scene can read and reset them after this scene
 * is gone.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// These are player settings read by other scenes; Start overwrites them from PlayerPrefs and
	/// treats a missing key as on.
	/// </summary>
	public static bool enableTap = true;
	public static bool vibrate = true;
	public static bool soundEnable = true;
	public static bool musicEnable = true;
	AsyncOperation async = null;

	public Image NewGame;
	public Image NewGameUnder;
	public Image LazyMode;
	public Image LazyModeUnder;
	public Button LazyModeButton;
	public Image MusicOnImage;
	public Image MusicOffImage;
	public Image SoundOnImage;
	public Image SoundOffImage;
	public Image VibrateOnImage;
	public Image VibrateOffImage;
	public Image dialog1;
	public Image dialog2;
	public Image ConfirmExit;

	public Image PersonalBest;
	public Text PersonalBestTxt;

	public BlockGet blockGet;
	public GameObject explosion;

	public GameObject FlyingNumbers;
	public GameObject FlyingPoints;
	/// <summary>
	/// Created in Start if null, and replaced with a fresh list on every Restart through
	/// instanceMainMenu.
	/// </summary>
	public IList<GameObject> flyingPoints;

	/// <summary>
	/// These are the power-up flags. init and deactivateAll clear the first five together, and init
	/// also clears emergency mode and the lock counters.
	/// </summary>
	public static bool isMultiplierActive = false;
	public static bool isLockActive = false;
	public static bool isSlowActive = false;
	public static bool isOverclockActive = false;
	public static bool isBombActive = false;
	public static bool isEmergencyMode = false;
	public static float  boost = 0;
	public static bool isFirstClickPressed = false;
	public static float onBoardMessageDelay = 0;

	public AudioSource audioMusicCtrl;

	//Game control
	public static float barDisplayStartUp;
	public static IList<Group> bloxToEnable;
	public static bool isDisableGameOverButtonsStarted;
	//Tips
	public static int tipToShow;
	public static bool showTipsWindowDefault;
	public static bool showTipsWindowPowerUp;
	public static bool showTrophy;
	//Timer
	public static float timeAgainstTheClock;
	//Confirm dialogs
	public static bool doShowConfirmDialog = false;
	public static bool doShowConfirmRestartDialog = false;
	public static bool doShowConfirmMenuDialog = false;
	//Powerupstarted
	public static CircularProgressBar[] powerUpStarted;
	public static GameObject powerUpStarted_1;
	public static GameObject powerUpStarted_2;
	public static GameObject powerUpStarted_3;
	public static GameObject powerUpStarted_4;
	public static GameObject powerUpStarted_5;

	public static bool showMovingDownMessage = false;
	public static bool isRedPressed = false;
	public static bool isPaused = false;
	public static bool isGameStarted = false;//The first move if player started the game or not
	public static bool isGameRestarted = false;
	public static bool isGameOver = false;
	public static float barDisplay;
	public static float startSpeed = 3;
	public static float totalPauseTime = 0;
	public static float timeBeforePause;
	public static float gamePauseTime;
	public static float gameSessionTimeWithoutLock = 0;
	public static bool isLockUsed = false;
	public static bool isLazyModeUnlock = false;
	public static bool isAgainstTheClockMode;
	public static bool isLazyMode;
	/// <summary>
	/// Start overwrites this with the localized tap_to_start string.
	/// </summary>
	public static string message_down = "Tap on a block to start!";
	public static Lang LMan;
	public static CultureInfo currentCultureInfo; //Culture Info
	/// <summary>
	/// Blocks the navigation and mode buttons while a scene load started by this menu is in
	/// progress; LoadALevel sets it back once loading finishes.
	/// </summary>
	private bool enableButtons = true;
	/// <summary>
	/// Set in Awake. The static Restart reaches the instance's flyingPoints through it, so Restart
	/// needs a MainMenu to have woken first.
	/// </summary>
	public static MainMenu instanceMainMenu;
	/// <summary>
	/// Names the child element to read from the lang XML. It defaults to English and is set in
	/// Awake from the system language.
	/// </summary>
	private string currentLang = "English";
	public static Vector2 movingDownMessagesPosition;
	public static Vector2 timerPosition;

	void Awake() {

		instanceMainMenu = this;

		// Caps the design height at the physical screen height and derives a 9:16 portrait width
		// from it; for example, a height of 1920 gives 1920/16*9 = 1080.
		if(Grid.SCREEN_HEIGHT > Screen.height) {
			Grid.SCREEN_HEIGHT = Screen.height;
		}
		
		Grid.SCREEN_WIDTH = Grid.SCREEN_HEIGHT/16*9;

		Screen.SetResolution((int)Grid.SCREEN_WIDTH,(int)Grid.SCREEN_HEIGHT, true);
		Application.targetFrameRate = 100;

		// Each value must match an element name in the lang XML. Unlisted system languages fall
		// back to English, and Portuguese maps to BrazilianPortuguese.
		switch(Application.systemLanguage) {

			case SystemLanguage.Italian:
			currentLang = "Italian";
			break;

			case SystemLanguage.German:
			currentLang = "German";
			break;

			case SystemLanguage.Portuguese:
			currentLang = "BrazilianPortuguese";
			break;

			case SystemLanguage.Spanish:
			currentLang = "Spanish";
			break;

			case SystemLanguage.French:
			currentLang = "French";
			break;

			case SystemLanguage.Bulgarian:
			currentLang = "Bulgarian";
			break;

			default:
			currentLang = "English";
			break;

		}

		LMan = new Lang(currentLang); 
 
		// GetCurrentCultureInfo throws when no culture's English name equals the system language
		// name, because FirstOrDefault then yields null. The exception is swallowed here and
		// handled by the fallback below.
		try {
            currentCultureInfo = GetCurrentCultureInfo();
        } catch (Exception) {
		}

		// A null culture, or one whose name is empty, is replaced by the culture found for
		// English.
		if(currentCultureInfo != null && currentCultureInfo.ToString() != string.Empty) {
		} else {
			currentCultureInfo = GetCurrentCultureInfo(SystemLanguage.English); //Force English cultureInfo for English
		}

	}

	void Start() {
		
		// Timed mode is the default selection each time the menu starts; NormalGame switches it
		// off.
		isAgainstTheClockMode = true;
		isLazyMode = false;

		message_down = LMan.getString("tap_to_start");

		// The saved high score decides which intro dialog appears, the Personal Best banner, lazy
		// mode unlocking and the starting speed.
		int currentHS = UserPrefs.getHighScore();

		StartCoroutine(ShowAfterSeconds(1, currentHS));
		
		Time.timeScale = 1;
		
		// A stored 1 enables the music AudioSource, any other stored value disables it, and no
		// stored key counts as enabled. When no audioMusicCtrl is assigned, the scene object named
		// Audio Source is used instead.
		if(PlayerPrefs.HasKey("Music")) {
			if(PlayerPrefs.GetInt("Music") == 1) {
				if(audioMusicCtrl != null) {
					audioMusicCtrl.enabled = true;
					musicEnable = true;
				} else {
					GameObject go = GameObject.Find("Audio Source");
					go.GetComponent<AudioSource>().enabled = true;
					musicEnable = true;
				}
				MusicOnImage.gameObject.SetActive(true);
				MusicOffImage.gameObject.SetActive(false);
			} else {
				if(audioMusicCtrl != null) {
					audioMusicCtrl.enabled = false;
					musicEnable = false;
				} else {
					GameObject go = GameObject.Find("Audio Source");
					go.GetComponent<AudioSource>().enabled = false;
					musicEnable = false;
				}
				
				MusicOnImage.gameObject.SetActive(false);
				MusicOffImage.gameObject.SetActive(true);
			}
		} else { 
			if(audioMusicCtrl != null) {
				audioMusicCtrl.enabled = true;
				musicEnable = true;
			} else {
				GameObject go = GameObject.Find("Audio Source");
				go.GetComponent<AudioSource>().enabled = true;
				musicEnable = true;
			}
			MusicOnImage.gameObject.SetActive(true);
			MusicOffImage.gameObject.SetActive(false);
		}

		// Sound and vibration follow the same rule as music but touch no audio component: only a
		// stored value other than 1 turns them off.
		if(PlayerPrefs.HasKey("Sound")) {
			if(PlayerPrefs.GetInt("Sound") == 1) {
				soundEnable = true;
				SoundOnImage.gameObject.SetActive(true);
				SoundOffImage.gameObject.SetActive(false);
			} else {
				soundEnable = false;
				SoundOnImage.gameObject.SetActive(false);
				SoundOffImage.gameObject.SetActive(true);
			}
		} else {
			soundEnable = true;
			SoundOnImage.gameObject.SetActive(true);
			SoundOffImage.gameObject.SetActive(false);
		}

		if(PlayerPrefs.HasKey("Vibrate")) {
			if(PlayerPrefs.GetInt("Vibrate") == 1) {
				vibrate = true;
				VibrateOnImage.gameObject.SetActive(true);
				VibrateOffImage.gameObject.SetActive(false);
			} else {
				vibrate = false;
				VibrateOnImage.gameObject.SetActive(false);
				VibrateOffImage.gameObject.SetActive(true);
			}
		} else {
			vibrate = true;
			VibrateOnImage.gameObject.SetActive(true);
			VibrateOffImage.gameObject.SetActive(false);
		}

		// Once the static flag is set, it stays set for the rest of the process, so the button
		// remains interactive on later visits to this scene.
		if(isLazyModeUnlock || currentHS > 10000) {
			LazyModeButton.interactable = true;
			isLazyModeUnlock=true; // For everyone played Normal (> 10K hs)
		}

		//Show Personal Best info
		if(currentHS > 0) {
			// N0 formats the score with digit grouping and no decimals in the chosen culture; for
			// example, 12345 becomes 12,345 in English or 12.345 in German.
			PersonalBestTxt.text = LMan.getString("PersonalBest") + "\n" + currentHS.ToString("N0", currentCultureInfo);
			StartCoroutine(ShowPersonalBestAfterSeconds(1.5f));
		}

		// Starting speed tiers: below 5000 gives 2; 5000 to 10000 gives 2.5 and skips tip 17;
		// above 10000 gives 3 and skips tips 17 and 18. A score of exactly 10000 lands in the
		// middle tier.
		if(currentHS < 5000) {
			startSpeed = 2f;
		} else if(currentHS <= 10000) {
			UserPrefs.skipTip(17);
			startSpeed = 2.5f;
		} else {
			UserPrefs.skipTip(17);
			UserPrefs.skipTip(18);
			startSpeed = 3f;
		}

		if(flyingPoints == null) {
			flyingPoints = new List<GameObject>();
		}

		isMultiplierActive = false;

		enableButtons = true;

	}
	
	public static void SetBarDisplayStatUpValue() {
		barDisplayStartUp = 0.7f;
		SetBarDisplay(barDisplayStartUp);
	} 

	public static float GetBarDisplay() {
	    return barDisplay;
	}

	/// <summary>
	/// Matches the system language enum name, such as German, to a culture's EnglishName. It then
	/// builds the specific culture for that culture's two-letter code, so de gives de-DE. It throws
	/// if nothing matches.
	/// </summary>
	public static CultureInfo GetCurrentCultureInfo() {
        SystemLanguage currentLanguage = Application.systemLanguage;
 
		 CultureInfo pluginCulture = CultureInfo.GetCultures(CultureTypes.AllCultures).FirstOrDefault(x => x.EnglishName.Equals(currentLanguage.ToString()));
        return CultureInfo.CreateSpecificCulture(pluginCulture.TwoLetterISOLanguageName);
    }

	public static CultureInfo GetCurrentCultureInfo(SystemLanguage language) {

		CultureInfo pluginCulture = CultureInfo.GetCultures(CultureTypes.AllCultures).FirstOrDefault(x => x.EnglishName.Equals(language.ToString()));
        return CultureInfo.CreateSpecificCulture(pluginCulture.TwoLetterISOLanguageName);
    }

	public static void SetBarDisplay(float newBarDisplay) {
      barDisplay = newBarDisplay;
	} 

	/// <summary>
	/// Returns the shared static state to a fresh-game state before the game scene loads. The bar
	/// is set to 0.7, scoring and achievement data are reinitialised, power-ups are cleared, the
	/// clock gets 60 seconds, and nothing is left started or paused.
	/// </summary>
	public static void Restart() {

		isRedPressed = false;
		showMovingDownMessage = false;

		SetBarDisplayStatUpValue();
		isPaused = false;
		isFirstClickPressed = false;
		Scoring.init();
		init();
		boost = 0;
		isGameOver = false;
		isGameRestarted = false;
		Input.ResetInputAxes();
		showTrophy = false;
		AchievementsData.init();
		timeAgainstTheClock = 60;
		isGameStarted = false;
		instanceMainMenu.flyingPoints = new List<GameObject>();
		onBoardMessageDelay = 0;

	}

	public static void init() {
		isMultiplierActive = false;
		isLockActive = false;
		isSlowActive = false;
		isOverclockActive = false;
		isBombActive = false;
		isEmergencyMode = false;
		gameSessionTimeWithoutLock = 0;
		isLockUsed = false;
	}

	/// <summary>
	/// Toggles music based on the stored preference rather than musicEnable. A missing key counts
	/// as on, so the first toggle turns music off.
	/// </summary>
	public void swapButtonsMusic() {
		if(PlayerPrefs.HasKey("Music")) {
			if(PlayerPrefs.GetInt("Music") == 1) {
				MusicOff ();
			} else {
				MusicOn ();
		   }
		} else {
			MusicOff ();
		}
	}

	/// <summary>
	/// Disables playback, swaps the icons and persists 0 at once with PlayerPrefs.Save; MusicOn
	/// mirrors this with 1.
	/// </summary>
	public void MusicOff () { 
		if(audioMusicCtrl != null) {
			audioMusicCtrl.enabled = false;
			musicEnable = false;
		} else {
			GameObject go = GameObject.Find("Audio Source");
			go.GetComponent<AudioSource>().enabled = false;
			musicEnable = false;
		}
		MusicOnImage.gameObject.SetActive(false);
		MusicOffImage.gameObject.SetActive(true);
		PlayerPrefs.SetInt("Music", 0);
		PlayerPrefs.Save();
	}
	
	public void MusicOn () {
		if(audioMusicCtrl != null) {
			audioMusicCtrl.enabled = true;
			musicEnable = true;
		} else {
			GameObject go = GameObject.Find("Audio Source");
			go.GetComponent<AudioSource>().enabled = true;
			musicEnable = true;
		}
		MusicOnImage.gameObject.SetActive (true);
		MusicOffImage.gameObject.SetActive (false);
		PlayerPrefs.SetInt("Music", 1);
		PlayerPrefs.Save();
	}

	public void swapButtonsSound() {
		if(PlayerPrefs.HasKey("Sound")) {
			if(PlayerPrefs.GetInt("Sound") == 1) {
				SoundOff ();
			} else {
				SoundOn ();
		   }
		} else {
			SoundOff ();
		}
	}

	/// <summary>
	/// Updates the flag, the icons and the stored preference together, so Start restores the same
	/// state next time.
	/// </summary>
	public void SoundOff() {
		soundEnable = false;
		SoundOnImage.gameObject.SetActive (false);
		SoundOffImage.gameObject.SetActive (true);
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.Save();
	}
	
	public void SoundOn() {
		soundEnable = true;
		SoundOnImage.gameObject.SetActive (true);
		SoundOffImage.gameObject.SetActive (false);
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.Save();
	}

	public void swapButtonsVibrate() {
		if(PlayerPrefs.HasKey("Vibrate")) {
			if(PlayerPrefs.GetInt("Vibrate") == 1) {
				VibrateOff ();
			} else {
				VibrateOn ();
		   }
		} else {
			VibrateOff ();
		}
	}

	public void VibrateOff() {
		vibrate = false;
		VibrateOnImage.gameObject.SetActive(false);
		VibrateOffImage.gameObject.SetActive(true);
		PlayerPrefs.SetInt("Vibrate", 0);
		PlayerPrefs.Save();
	}
	
	public void VibrateOn() {
		vibrate = true;
		VibrateOnImage.gameObject.SetActive (true);
		VibrateOffImage.gameObject.SetActive (false);
		PlayerPrefs.SetInt("Vibrate", 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Clears only the five power-up flags, leaving alone the emergency mode and lock counters that
	/// init also resets.
	/// </summary>
	public static void deactivateAll() {
		isMultiplierActive = false;
		isLockActive = false;
		isSlowActive = false;
		isOverclockActive = false;
		isBombActive = false;
	}
	
	public void Exit () {
		Application.Quit();
	}

	/// <summary>
	/// Ignored while a mode is loading; this loads build index 2, and HowToPlay loads index 3.
	/// </summary>
	public void Achievements() {
		if (enableButtons) {
			SceneManager.LoadScene(2);
		}
	}

	public void HowToPlay() {
		if (enableButtons) {
			SceneManager.LoadScene(3);
		}
	}

	/// <summary>
	/// Selects timed mode, resets state, starts the async load of build index 1 and destroys the
	/// menu's Audio Source object. enableButtons stops repeated taps from starting a second load.
	/// </summary>
	public void AgainstTheClockMode () {
		if (enableButtons) {
			enableButtons = false;
			isAgainstTheClockMode = true;

			Restart();
			StartCoroutine(LoadALevel(1));
			GameObject oldAudioSource = GameObject.Find("Audio Source");
			Destroy(oldAudioSource);
		}

	}

	/// <summary>
	/// Follows the same flow as AgainstTheClockMode, but with the clock off and lazy mode on.
	/// </summary>
	public void NormalGame () {
		if (enableButtons) {
			enableButtons = false;
			isAgainstTheClockMode = false; 
			isLazyMode = true;

			Restart();
			StartCoroutine(LoadALevel(1));
			GameObject oldAudioSource = GameObject.Find("Audio Source");
			Destroy(oldAudioSource);
		}
	}


	/// <summary>
	/// Stores the operation so OnGUI can show its progress, and re-enables the buttons once loading
	/// completes.
	/// </summary>
	private IEnumerator LoadALevel(int level) {

		async = SceneManager.LoadSceneAsync(level);	
		yield return async;
		enableButtons = true;
	}

	/// <summary>
	/// While loading, the pressed mode's button dims its underlay to half alpha, and its fill
	/// shrinks from 1 toward 0; for example, progress 0.25 gives a fill of 0.75.
	/// </summary>
	void OnGUI() {
	    if(async != null) {
	        //Check the operations progress with async.progress and display it in the Label.	
			if(!isAgainstTheClockMode) {
				LazyModeUnder.GetComponent<Image>().color = new Color(1,1,1,.5f);
				LazyMode.GetComponent<Image>().fillAmount = 1 - async.progress;
			} 
			if(isAgainstTheClockMode) {
				NewGameUnder.GetComponent<Image>().color = new Color(1,1,1,.5f);
				NewGame.GetComponent<Image>().fillAmount = 1 - async.progress;
			}
	    }
	}

	/// <summary>
	/// Escape opens the exit confirmation; ExitNo closes it and Exit quits.
	/// </summary>
	public void Update() {
		if(Input.GetKeyDown("escape")) {
			ConfirmExit.gameObject.SetActive(true);
		} 
	}

	/// <summary>
	/// After the delay, players below 5000 see dialog2 and all others see dialog1.
	/// </summary>
	private IEnumerator ShowAfterSeconds(float seconds, int currentHS) {
		yield return new WaitForSeconds(seconds);
		if(currentHS < 5000) {
			dialog2.gameObject.SetActive(true);
		} else {
			dialog1.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Started only when a high score exists, and appears half a second after the intro dialog.
	/// </summary>
	private IEnumerator ShowPersonalBestAfterSeconds(float seconds) {
		yield return new WaitForSeconds(seconds);
		PersonalBest.gameObject.SetActive(true);
	}

	public void ExitNo() {
		ConfirmExit.gameObject.SetActive(false);
	}

}
