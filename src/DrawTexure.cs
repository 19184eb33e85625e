/*
 * Runs one play session. Awake sets a 9:16 resolution from the screen height, and Start restores
 * audio, shows an onboarding tip or the tap-to-start prompt, and launches two polling coroutines,
 * one for an achievement timer and one for a delayed power-up tip. Update reads static flags on
 * MainMenu and Scoring to start the game after the first tap, to end it by warnings, clock or a
 * full bar, and to slide the prompt and timer. FixedUpdate grows the bar from unpaused time, speed
 * and a boost offset. GameOver fills a summary screen and sets isGameOver, which OnGUI turns into
 * a delay before the game-over buttons respond.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using System;
using UnityEngine;
using UnityEngine.UI;

public class DrawTexure : MonoBehaviour
{
    /// <summary>
    /// Set only by PauseforSecondsAtGameOver; RestartGame and BackToMenu ignore game-over clicks
    /// until it is true, so those buttons stay inert for the first 1.5 seconds of real time.
    /// </summary>
    private bool enableGameOverButtons = false;
	/// <summary>
	/// Static so that the static ShowFlyingPoints can project world positions; it is assigned in
	/// Start by finding the object named GameObjectsCamera, so it is null before Start runs.
	/// </summary>
	public static Camera gameObjectCamera ;
	/// <summary>
	/// Assigned in Awake; static helpers and other scripts reach this component through it, and the
	/// last Awake wins if several exist.
	/// </summary>
	public static DrawTexure instanceDrawTexure;
	public Sprite[] sprites;
	public AudioController audioCtrl;
	public AudioSource musicCtrl;
	public GameObject movingDownMessages;
	public Text Timer;
    public Text Multiplier;
	public Canvas canvas;

	/// <summary>
	/// Start replaces this with an empty 44-slot array when it is null or has any other length; no
	/// slots are filled here.
	/// </summary>
	public Group[] blox;
	public Image Tutorial;
	public Image PauseGameScreen;
	public Image GameOverScreen;
	/// <summary>
	/// After GameOver it refers to either gameOverSummary or gameOverSummaryNewRecord, and
	/// GameOverText activates whichever one it holds.
	/// </summary>
	public GameOverScreenController gameOverSummaryCurrent;
	public GameOverScreenController gameOverSummary;
	public GameOverScreenController gameOverSummaryNewRecord;
	public Font flyingNumberFont;

	/// <summary>
	/// Polls every 10 seconds of scaled time and stores level time minus totalPauseTime as the time
	/// played without a lock; in clock mode, while that achievement is unearned, each poll reports
	/// the whole seconds to the listener. It stops at game over, once a lock is used, or on a poll
	/// where the game has started but the mode or achievement check fails; polls before the game
	/// starts simply wait.
	/// </summary>
	private IEnumerator DoCheckForNoLocked()
	{
        while (true)
        {
            if (MainMenu.isGameOver)
            {
                MainMenu.gameSessionTimeWithoutLock = Time.timeSinceLevelLoad - MainMenu.totalPauseTime;

                if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_No_Lock_Doors_27)
                {
                    AchievementManager.achievementListener("No Locked Doors", (int)MainMenu.gameSessionTimeWithoutLock);
                }

                yield break;
            }
            else if (MainMenu.isLockUsed)
            {

                MainMenu.gameSessionTimeWithoutLock = Time.timeSinceLevelLoad - MainMenu.totalPauseTime;

                if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_No_Lock_Doors_27)
                {
                    AchievementManager.achievementListener("No Locked Doors", (int)MainMenu.gameSessionTimeWithoutLock);
                }

                yield break;
            }
            else if (MainMenu.isGameStarted)
            {
                MainMenu.gameSessionTimeWithoutLock = Time.timeSinceLevelLoad - MainMenu.totalPauseTime;
                if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_No_Lock_Doors_27)
                {
                    AchievementManager.achievementListener("No Locked Doors", (int)MainMenu.gameSessionTimeWithoutLock);
                }
                else
                {
                    yield break;
                }

            }

            yield return new WaitForSeconds(10);
        }
	}
		
	/// <summary>
	/// Polls every 5 seconds and opens the power-up tip once level time minus totalPauseTime
	/// exceeds the onboarding delay plus 30 seconds; showTipsWindowPowerUp keeps it from reopening,
	/// and the loop ends only at game over.
	/// </summary>
	private IEnumerator DoCheckForOnBoardingTimeTips()
	{
        while (true)
        {
            if (MainMenu.isGameOver)
            {
                yield break;
            }

            if (MainMenu.isGameStarted && 
                UserPrefs.doShowTip((int)OnBoardingController.Tip.POWERUPS) && 
                !MainMenu.showTipsWindowPowerUp &&
                Time.timeSinceLevelLoad - MainMenu.totalPauseTime > MainMenu.onBoardMessageDelay + 30f)
            {
                MainMenu.showTipsWindowPowerUp = true;
                // Clearing isGameStarted stops the bar in FixedUpdate and the clock in Update, and
                // Update will not restart the game while showTipsWindowPowerUp is set.
                MainMenu.isGameStarted = false;
                MainMenu.enableTap = false;
                Tutorial.GetComponent<OnBoardingController>().tipNumber = (int)OnBoardingController.Tip.POWERUPS;
                Tutorial.GetComponent<OnBoardingController>().Swipe.gameObject.SetActive(true);
                Tutorial.gameObject.SetActive(true);
                MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
            }

            yield return new WaitForSeconds(5);
        }
		  
	}
		
	/// <summary>
	/// Sets instanceDrawTexure before Start runs, caps the design height to the physical screen,
	/// and derives the width from it.
	/// </summary>
	public void Awake()
	{
		instanceDrawTexure = this;

		useGUILayout = false; //optimize for mobile

		if (Grid.SCREEN_HEIGHT > Screen.height){
			Grid.SCREEN_HEIGHT = Screen.height;
		}

        //Calculate screen width bases upon screen height
		Grid.SCREEN_WIDTH = (Grid.SCREEN_HEIGHT / 16) * 9;
		// Width follows height at 9:16, so a capped height of 1280 gives 1280 / 16 * 9 = 720.
		Screen.SetResolution((int)Grid.SCREEN_WIDTH, (int)Grid.SCREEN_HEIGHT, true);

		MainMenu.SetBarDisplayStatUpValue();
	}

	// Use this for initialization
	public void Start()
	{
		Resources.UnloadUnusedAssets ();
		// Pause leaves timeScale at 0, so it is reset here so that a fresh session runs at normal
		// speed.
		Time.timeScale = 1;

		if (MainMenu.soundEnable == true) {
			audioCtrl.unmute ();
		} else {
			audioCtrl.mute ();
		}

		if (MainMenu.musicEnable == true) {
			musicCtrl.gameObject.SetActive (true);
		} else {
			musicCtrl.gameObject.SetActive (false);
		}

		// Captures the resting positions of the prompt and timer before anything moves them;
		// Update slides both back to these points or down to fixed offsets below them.
		MainMenu.movingDownMessagesPosition = movingDownMessages.GetComponent<RectTransform>().localPosition;
		MainMenu.timerPosition = Timer.GetComponent<RectTransform>().localPosition;

		// The default tip takes precedence: when it is shown, the tap-to-start prompt and the tap
		// delay below are both skipped.
		if (UserPrefs.doShowTip((int)OnBoardingController.Tip.DEFAULT))
		{
			MainMenu.showTipsWindowDefault = true;
			Tutorial.GetComponent<OnBoardingController>().tipNumber = (int)OnBoardingController.Tip.DEFAULT;
			Tutorial.GetComponent<OnBoardingController>().Welcome.gameObject.SetActive(true);
			Tutorial.gameObject.SetActive(true);
		}

		// On a first start, not a restart, the prompt and timer begin at their lowered positions,
		// 126 and 72 units below rest, which are the same stops Update uses while
		// showMovingDownMessage is set.
		if (!MainMenu.isGameRestarted && !MainMenu.showTipsWindowDefault) {
			MainMenu.message_down = MainMenu.LMan.getString("tap_to_start");
			// Messages are pushed below visible screen so they could be seen when app starts
			movingDownMessages.GetComponent<RectTransform>().localPosition =
				new Vector3(
					MainMenu.movingDownMessagesPosition.x,
					MainMenu.movingDownMessagesPosition.y - 126);
			Timer.GetComponent<RectTransform>().localPosition = new Vector3(MainMenu.timerPosition.x, MainMenu.timerPosition.y - 72);
			MainMenu.showMovingDownMessage = true;
		}

		if (! MainMenu.showTipsWindowDefault)
		{
			// Taps stay disabled for 0.5 s of real time, measured with realtimeSinceStartup so
			// that a zero timeScale cannot stall the wait.
			StartCoroutine(PauseforSecondsDisableTap(0.5f));
		}

		// bloxToEnable is static and persists across scene loads, so it is only created when null
		// and is not cleared here.
		if (MainMenu.bloxToEnable == null)
		{
			MainMenu.bloxToEnable = new System.Collections.Generic.List<Group>();
		}

		if (blox == null ||  blox.Length != 44)
		{
			blox = new Group[44];
		}

		// GameObject.Find returns null when no object has that name, and GetComponent would then
		// throw, so the scene must contain it.
		gameObjectCamera = GameObject.Find("GameObjectsCamera").GetComponent<Camera>();
		MainMenu.SetBarDisplayStatUpValue();

		if (MainMenu.instanceMainMenu.flyingPoints == null)
		{
			MainMenu.instanceMainMenu.flyingPoints = new System.Collections.Generic.List<GameObject>();
		}

		StartCoroutine (DoCheckForNoLocked());

		// The power-up tip poller starts only when UserPrefs says at Start that this tip should
		// still be shown.
		if (UserPrefs.doShowTip((int)OnBoardingController.Tip.POWERUPS))
		{
			StartCoroutine (DoCheckForOnBoardingTimeTips());
		}
	}

	/// <summary>
	/// Spawns a label under the object tagged Canvas that shows a time change, for example -5 in
	/// red or +5 in blue, and hands it to TimeUtils to animate; zero is shown as +0.
	/// </summary>
	public static void ShowFlyingNumbers(float additionalSeconds)
	{
		GameObject tempTextHolder = Instantiate (MainMenu.instanceMainMenu.FlyingNumbers, new Vector3 (1.27f, 4.22f, 0), Quaternion.identity);

		tempTextHolder.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);

		if (additionalSeconds < 0)
		{
			tempTextHolder.GetComponent<Text>().text = String.Empty + additionalSeconds;
			tempTextHolder.GetComponent<Text>().color = new Color32(244, 59, 93, 255);
		}
		else
		{
			tempTextHolder.GetComponent<Text>().text = "+" + additionalSeconds;
			tempTextHolder.GetComponent<Text>().color = new Color32(0, 175, 255, 255);
		}

        TimeUtils.startCoroutineAdditionalSeconds(tempTextHolder);
	}

	/// <summary>
	/// Keeps a small pool of point labels in flyingPoints. While the list holds 10 or fewer, a new
	/// label is made and appended, so the list reaches 11; after that the oldest label is
	/// repositioned, relabelled, moved to the end and restarted, so the length stays at 11.
	/// </summary>
	public static void ShowFlyingPoints(int points, Vector3 position, float seconds)
	{
		if(MainMenu.instanceMainMenu.flyingPoints.Count <= 10) {
			GameObject tempTextHolder = Instantiate (MainMenu.instanceMainMenu.FlyingPoints, new Vector3 (0, 0, 0), Quaternion.identity);

			tempTextHolder.transform.GetChild(0).GetComponent<GUIText> ().color = Color.yellow;
			tempTextHolder.transform.GetChild(0).GetComponent<GUIText> ().font = instanceDrawTexure.flyingNumberFont;
            // Font size follows screen width, so a width of 720 gives 36.
            tempTextHolder.transform.GetChild(0).GetComponent<GUIText>().fontSize = (int)(Grid.SCREEN_WIDTH/20); 
			// GUIText is placed in viewport space, so the world point is projected through the
			// game-objects camera into the 0 to 1 range on each axis.
			tempTextHolder.transform.position = gameObjectCamera.WorldToViewportPoint (position);
			tempTextHolder.transform.GetChild(0).GetComponent<GUIText> ().text = "+" + points;

			MainMenu.instanceMainMenu.flyingPoints.Add (tempTextHolder);

			TimeUtils.startCoroutineShowingPoint(tempTextHolder, seconds);
		}
		else{
			MainMenu.instanceMainMenu.flyingPoints[0].transform.position = gameObjectCamera.WorldToViewportPoint (position);
			MainMenu.instanceMainMenu.flyingPoints[0].transform.GetChild(0).GetComponent<GUIText> ().text = "+" + points;
			MainMenu.instanceMainMenu.flyingPoints[0].SetActive(true);
			// The label is appended before RemoveAt(0), so index 0 still refers to the same label
			// when its coroutine starts on the next line.
			MainMenu.instanceMainMenu.flyingPoints.Add (MainMenu.instanceMainMenu.flyingPoints[0]);
			TimeUtils.startCoroutineShowingPoint(MainMenu.instanceMainMenu.flyingPoints[0], seconds);
			MainMenu.instanceMainMenu.flyingPoints.RemoveAt(0);
		}
	}

	/// <summary>
	/// reason picks which cause indicator becomes fully opaque: 1 for lives, 2 for time, 3 for
	/// boost, and any other value shows none. A record swaps in the new-record summary and sets its
	/// isNewRecord, which starts that panel's confetti delay.
	/// </summary>
	public void GameOver(int reason)
	{
		gameOverSummaryCurrent = gameOverSummary;
		bool isRecord = UserPrefs.checkHighScore (Scoring.score);
		if (isRecord) {
			gameOverSummaryCurrent = gameOverSummaryNewRecord;
			gameOverSummaryCurrent.isNewRecord = true;
		}
		if (reason == 1) { //Lives
			gameOverSummaryCurrent.NoLives.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		} else if (reason == 2) { 	// Time
			gameOverSummaryCurrent.NoTime.GetComponent<Text> ().color = new Color (1, 1, 1, 1);
		} else if (reason == 3) { 		//Boost
			gameOverSummaryCurrent.NoBoost.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		}
		float currentPlayTime = Time.timeSinceLevelLoad - MainMenu.totalPauseTime;
		// Play time is rounded half away from zero before it is split, so 125.5 s becomes 126 and
		// shows as 02:06.
		int minutes = (int)Math.Round(currentPlayTime, MidpointRounding.AwayFromZero) / 60;
		int seconds = (int)Math.Round(currentPlayTime, MidpointRounding.AwayFromZero) % 60;
		gameOverSummaryCurrent.seconds = currentPlayTime;
		gameOverSummaryCurrent.timeSurvived.text = MainMenu.LMan.getString("SurvivalTime") + " " + String.Format("{0}:{1}", minutes.ToString("00"), seconds.ToString("00"));
		gameOverSummaryCurrent.Score.text = Scoring.score.ToString("N0", MainMenu.currentCultureInfo); 
		if (isRecord) {
			gameOverSummaryCurrent.PersonalBest.text = MainMenu.LMan.getString("PersonalBest") + "!";
		} else {
			gameOverSummaryCurrent.PersonalBest.text = "(" + MainMenu.LMan.getString("PersonalBest") + " : " + UserPrefs.getHighScore().ToString("N0", MainMenu.currentCultureInfo) + ")";
		}
		// The chosen summary is not activated here; GameOverText does that one second after it
		// becomes active.
		GameOverScreen.gameObject.SetActive(true);
		MainMenu.showMovingDownMessage = true;
		MainMenu.enableTap = false;
		// Clearing this flag lets OnGUI start the button delay once for this game over.
		MainMenu.isDisableGameOverButtonsStarted = false;

		if (instanceDrawTexure.audioCtrl != null)
		{
			instanceDrawTexure.audioCtrl.playGameOverSound();
		}

		if (instanceDrawTexure.musicCtrl != null && instanceDrawTexure.musicCtrl.isActiveAndEnabled)
		{
			instanceDrawTexure.musicCtrl.Stop();
		}

		// Set last, after the summary is filled; Update's checks read it so that GameOver is not
		// called twice in one frame.
		MainMenu.isGameOver = true;
	}

	/// <summary>
	/// OnGUI can run several times per frame, and the flag makes the 1.5 s button delay start only
	/// once per game over.
	/// </summary>
	public void OnGUI()
	{
		if (MainMenu.isGameOver && !MainMenu.isDisableGameOverButtonsStarted)
		{
			StartCoroutine(PauseforSecondsAtGameOver(1.5f));
			MainMenu.isDisableGameOverButtonsStarted = true;
		}
	}

	// Update is called once per frame
	void Update()
	{
		//change game starter text, remove tap to start text
		if(MainMenu.isFirstClickPressed && !MainMenu.isPaused && !MainMenu.isGameStarted && !MainMenu.showTipsWindowPowerUp)
		{
			// Starting the game stamps totalPauseTime and gamePauseTime with the current level
			// time, so the elapsed-play formulas count from this first tap and not from scene
			// load.
			Time.timeScale = 1f;
			MainMenu.totalPauseTime = Time.timeSinceLevelLoad;
			MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
			MainMenu.showMovingDownMessage = false;
			MainMenu.isGameStarted = true;
		}

		// A restart flagged by RestartGame resets static state and reloads the scene with build
		// index 1.
		if (MainMenu.isGameRestarted)
		{
			MainMenu.Restart();
			SceneManager.LoadScene(1);
		}

		// end the game if you have 4 warning	
		if (!MainMenu.isPaused && !MainMenu.isGameOver)
		{
			// The checks run in order (warnings, clock, bar) and each is guarded by isGameOver, so
			// only the first cause met in a frame is reported.
			if (Scoring.currentWarns > Const.MAX_WARNS && !MainMenu.isGameOver)
			{
				Scoring.isFirst3rdWarning = false;
				if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Tap_Out_02 && AchievementsData.isTapOutAchievementTimerActive)
				{
					AchievementManager.achievementListener("Tap Out", Scoring.currentWarns);
				}
				MainMenu.init();
				GameOver(1);
			}
			// At exactly MAX_WARNS, clock mode ends the game; otherwise emergencymode(10) is
			// called while isFirst3rdWarning is set, and the game ends when that flag is clear.
			if (Scoring.currentWarns == Const.MAX_WARNS && !MainMenu.isGameOver)
			{
				if (MainMenu.isAgainstTheClockMode)
				{
					GameOver(1);
				}
				else if (Scoring.isFirst3rdWarning)
				{
					PowerUps.emergencymode(10);
				}
				else
				{
					if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Tap_Out_02 && AchievementsData.isTapOutAchievementTimerActive)
					{
						AchievementManager.achievementListener("Tap Out", Scoring.currentWarns);
					}
					MainMenu.init();
					GameOver(1);
				}
			}

			if (MainMenu.isGameStarted && MainMenu.isAgainstTheClockMode)
			{
				if (!MainMenu.isLockActive)
				{
					if (!MainMenu.isSlowActive)
					{
						// The clock stops while a lock is active and runs at half speed while slow
						// is active, so a 0.02 s frame takes off 0.01 s.
						MainMenu.timeAgainstTheClock -= Time.deltaTime;
					}
					else
					{
						MainMenu.timeAgainstTheClock -= (Time.deltaTime/2);
					}
				}

				if (MainMenu.timeAgainstTheClock < 0 && !MainMenu.isGameOver)
				{
					GameOver(2);
				}
			}

			if(MainMenu.GetBarDisplay() >= 1 && !MainMenu.isGameOver)
			{
				GameOver(3);
			}
		}

		//end display overclock image
		if (!MainMenu.isOverclockActive && !MainMenu.isEmergencyMode)
		{
			// 1 - bar below 0.9 means the bar is above 0.1, which hides the overclock image;
			// otherwise it is shown. Only a spawner's second power slot named PowerUpOverClock is
			// touched.
			if ((1-MainMenu.GetBarDisplay()) < 0.9f)
			{
				
				if (SpawnerPowerUps.spawnersPowerUp != null)
				{
					for (int i = 0; i < SpawnerPowerUps.spawnersPowerUp.Length; i++)
						if (SpawnerPowerUps.spawnersPowerUp[i].powers != null && SpawnerPowerUps.spawnersPowerUp[i].powers.Count > 1 &&
						    SpawnerPowerUps.spawnersPowerUp[i].powers[1] != null && SpawnerPowerUps.spawnersPowerUp[i].powers[1].name == "PowerUpOverClock")
						{
							SpawnerPowerUps.spawnersPowerUp[i].powers[1].disableImage();
						}
				}
			}
			else
			{
				if (SpawnerPowerUps.spawnersPowerUp != null)
				{
					for (int i = 0; i < SpawnerPowerUps.spawnersPowerUp.Length; i++)
						if (SpawnerPowerUps.spawnersPowerUp[i].powers != null && SpawnerPowerUps.spawnersPowerUp[i].powers.Count > 1 &&
						    SpawnerPowerUps.spawnersPowerUp[i].powers[1] != null && SpawnerPowerUps.spawnersPowerUp[i].powers[1].name == "PowerUpOverClock")
						{
							SpawnerPowerUps.spawnersPowerUp[i].powers[1].enableImage();
						}
					
				}
			}
		}
		//destroy bombed blox
		if (MainMenu.isBombActive)
		{
			PowerUps.bomb ();
		}

		//make Tap to start fade to background
		if (MainMenu.showMovingDownMessage)
		{
			// While the flag is set, both texts drift down at 3 units per second of smoothed time
			// and snap to their lowered stop once they reach it; otherwise they rise at 4 per
			// second and snap to rest once at or above it.
			if (movingDownMessages.GetComponent<RectTransform>().localPosition.y > (MainMenu.movingDownMessagesPosition.y - 126))
			{
				movingDownMessages.GetComponent<RectTransform>().Translate(Vector2.down * 3 * Time.smoothDeltaTime);
			}
			else
			{
				movingDownMessages.GetComponent<RectTransform>().localPosition = new Vector2(
					MainMenu.movingDownMessagesPosition.x,
					MainMenu.movingDownMessagesPosition.y - 126);
			}

			// Timer text
			if (Timer.GetComponent<RectTransform>().localPosition.y > (MainMenu.timerPosition.y - 72))
			{
				Timer.GetComponent<RectTransform>().Translate(Vector2.down * 3 * Time.smoothDeltaTime);
			}
			else
			{
				Timer.GetComponent<RectTransform>().localPosition = new Vector2(MainMenu.timerPosition.x, MainMenu.timerPosition.y - 72);
			}
		}
		else
		{
			// Tap to start text
			if (movingDownMessages.GetComponent<RectTransform>().localPosition.y != MainMenu.movingDownMessagesPosition.y)
			{
				if (movingDownMessages.GetComponent<RectTransform>().localPosition.y < MainMenu.movingDownMessagesPosition.y)
				{
					movingDownMessages.GetComponent<RectTransform>().Translate(Vector2.up * 4 * Time.smoothDeltaTime);
				}
				else
				{
					movingDownMessages.GetComponent<RectTransform>().localPosition = new Vector2(
						MainMenu.movingDownMessagesPosition.x,
						MainMenu.movingDownMessagesPosition.y);
				}

			}

			// Timer text
			if (Timer.GetComponent<RectTransform>().localPosition.y != MainMenu.timerPosition.y)
			{
				if (Timer.GetComponent<RectTransform>().localPosition.y < MainMenu.timerPosition.y)
				{
					Timer.GetComponent<RectTransform>().Translate(Vector2.up * 4 * Time.smoothDeltaTime);
				}
				else
				{
					Timer.GetComponent<RectTransform>().localPosition = new Vector2(MainMenu.timerPosition.x, MainMenu.timerPosition.y);
				}
			}
		}

		//pause game when pressed escape key
		if (Input.GetKeyDown("escape") && MainMenu.isPaused == false && !MainMenu.isGameOver)
		{
			Pause();
		}

		//resume game when pressed escape key
		else if (Input.GetKeyDown("escape") && MainMenu.isPaused == true && !MainMenu.isGameOver)
		{
			ResumeGame();
		}
	}

	/// <summary>
	/// Sets bar = (now - gamePauseTime) * boostSpeed - boost, where boost is an offset. At speed
	/// 0.05, 20 s in, with boost 0.3, the bar is 0.7. Nothing advances while paused, locked,
	/// overclocked, over or not started.
	/// </summary>
	public void FixedUpdate()
	{
		if (MainMenu.showTipsWindowPowerUp)
		{
			// Sound is paused on every physics step while the power-up tip is open.
			instanceDrawTexure.audioCtrl.pauseSound();
		}

		//if not paused and not overclocked and not locked
		if (MainMenu.isPaused || MainMenu.isLockActive || MainMenu.isOverclockActive || MainMenu.isGameOver || !MainMenu.isGameStarted)
		{

		}
		//if on the start of the boosting and barDsiplayStartUp value is not 0, add it in 1 iteration
		else if (MainMenu.barDisplayStartUp != 0)
		{
			// A pending startup value is folded in once; boost then becomes its negative and the
			// value is cleared, so later steps compute elapsed * speed plus that startup value.
			MainMenu.SetBarDisplay(MainMenu.barDisplayStartUp + (Time.timeSinceLevelLoad - MainMenu.gamePauseTime) * Scoring.boostSpeed - MainMenu.boost);

			MainMenu.boost = -MainMenu.barDisplayStartUp;
			MainMenu.barDisplayStartUp = 0;
		}
		//if already boosting, continue to increase barDisplay value per second
		else if (MainMenu.GetBarDisplay() < -0.05f)
		{
			// Setting boost to the current elapsed term makes the bar exactly 0 at this step, so
			// the next step takes the final branch.
			MainMenu.boost = (Time.timeSinceLevelLoad - MainMenu.gamePauseTime) * Scoring.boostSpeed;

			MainMenu.SetBarDisplay((Time.timeSinceLevelLoad - MainMenu.gamePauseTime) * Scoring.boostSpeed - MainMenu.boost);

		}
		//if already boosting over certain amount (-0.05f), continue to increase barDisplay value per second
		else
		{
			// Speed changes keep the bar continuous by shifting boost by the bar at the new speed
			// minus the current bar. Example: at 20 s with speed 0.05 and boost 0.5 the bar is
			// 0.5; changing to 0.06 gives 0.7, boost grows by 0.2 to 0.7, and the bar stays 0.5.
			if (Scoring.boostSpeedChanged)
			{
				//if slow disabled and not boosted
				if (!MainMenu.isSlowActive)
				{
					//slow prev felt 
                    if(Scoring.boostBeforeSlow > 0)
                    {
                        // When slow ends, the speed from before the slow is restored.
                        Scoring.boostSpeed = Scoring.boostBeforeSlow;

                        float barAtNewSpeed = (Time.timeSinceLevelLoad - MainMenu.gamePauseTime) * Scoring.boostSpeed - MainMenu.boost;

                        MainMenu.boost += barAtNewSpeed - MainMenu.GetBarDisplay();

                        Scoring.boostBeforeSlow = 0;
                    }
					//default
                    else if(Scoring.level % 2 == 0 && Scoring.boostSpeed <= 0.09f)
                    {
                        // On even levels speed rises by 0.01 per change while it is at most 0.09,
                        // so it tops out near 0.10; odd levels leave it unchanged.
                        Scoring.boostSpeed += 0.01f;

                        float barAtNewSpeed = (Time.timeSinceLevelLoad - MainMenu.gamePauseTime) * Scoring.boostSpeed - MainMenu.boost;

                        MainMenu.boost += barAtNewSpeed - MainMenu.GetBarDisplay();
                    }

				}
				else
				{
					// Entering slow saves the current speed for the restore branch and halves it,
					// so 0.08 becomes 0.04.
					Scoring.boostBeforeSlow = Scoring.boostSpeed;
					Scoring.boostSpeed = Scoring.boostSpeed/2 ;

					float barAtNewSpeed = (Time.timeSinceLevelLoad - MainMenu.gamePauseTime) * Scoring.boostSpeed - MainMenu.boost;

					MainMenu.boost += barAtNewSpeed - MainMenu.GetBarDisplay();
				}

				// Cleared in every case, so a change on an odd level or at the cap is dropped
				// rather than retried.
				Scoring.boostSpeedChanged = false;

				
			}

			MainMenu.SetBarDisplay((Time.timeSinceLevelLoad - MainMenu.gamePauseTime) * Scoring.boostSpeed - MainMenu.boost);


		}
	}

	void OnApplicationPause(){
	
	}

	/// <summary>
	/// Waits in real time rather than with WaitForSeconds, so the wait still ends while timeScale
	/// is 0, as it is during Pause.
	/// </summary>
	public IEnumerator PauseforSecondsDisableTap(float waitTime)
	{
		MainMenu.enableTap = false;
		
		var pauseEndTime = Time.realtimeSinceStartup + waitTime;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}

		MainMenu.enableTap = true;

	}

	/// <summary>
	/// Same real-time wait as above; until it ends, RestartGame and BackToMenu ignore clicks on the
	/// game-over screen.
	/// </summary>
	public IEnumerator PauseforSecondsAtGameOver(float waitTime)
	{
		enableGameOverButtons = false;

		var pauseEndTime = Time.realtimeSinceStartup + waitTime;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}

		enableGameOverButtons = true;

	}

	public IEnumerator ShownforSeconds(float timeActive)
	{

		var activeEndTime = Time.timeSinceLevelLoad + timeActive;
		while (Time.timeSinceLevelLoad < activeEndTime)
		{
			MainMenu.showTrophy = true;
			yield return 0;
		}

		MainMenu.showTrophy = false;
		MainMenu.showMovingDownMessage = false;
	}
	/// <summary>
	/// Clears isRedPressed after timeActive seconds of level time.
	/// </summary>
	public IEnumerator RedforSeconds(float timeActive)
	{

		var activeEndTime = Time.timeSinceLevelLoad + timeActive;
		while (Time.timeSinceLevelLoad < activeEndTime)
		{
			yield return 0;
		}

		MainMenu.isRedPressed = false;
	}

	//kill aplication when quiting
	void onDestroy()
	{
		Application.Quit();
	}

	private string ReplaceSpace(String val){
		return val.Replace(" ", "%20");
	}

	/// <summary>
	/// isGameStarted is restored only if the first tap has happened, so resuming earlier keeps the
	/// tap-to-start state. Taps are blocked for 0.2 s of real time, and all confirmation dialogs
	/// are closed.
	/// </summary>
	public void ResumeGame(){

		//resume game
		MainMenu.isPaused = false;
		if(MainMenu.isFirstClickPressed)
		{
			MainMenu.isGameStarted = true;
		}
		Time.timeScale = 1f;

		StartCoroutine(PauseforSecondsDisableTap(0.2f));

		//disable buttons
		MainMenu.doShowConfirmDialog = false;
		MainMenu.doShowConfirmRestartDialog = false;
		MainMenu.doShowConfirmMenuDialog = false;
		PauseGameScreen.gameObject.SetActive(false);
		if (instanceDrawTexure.musicCtrl != null && instanceDrawTexure.musicCtrl.isActiveAndEnabled)
		{
			instanceDrawTexure.musicCtrl.Play();
		}

	}

	/// <summary>
	/// After game over, once the button delay has passed, it flags a restart that Update performs
	/// on its next run; during play it only opens a confirmation dialog.
	/// </summary>
	public void RestartGame(){

		if (MainMenu.isGameOver && enableGameOverButtons)
		{
			MainMenu.isGameRestarted = true;

			//disable buttons
			GameOverScreen.gameObject.SetActive(false);
		}

		if (!MainMenu.isGameOver)
		{
			MainMenu.doShowConfirmRestartDialog = true;
		}
	}

	/// <summary>
	/// After game over and the button delay, it loads scene 0 directly; during play it opens a
	/// confirmation dialog instead.
	/// </summary>
	public void BackToMenu(){
		if(MainMenu.isGameOver && enableGameOverButtons)
		{
			//back to menu
			SceneManager.LoadScene(0);
		}

		if (!MainMenu.isGameOver)
		{
			MainMenu.doShowConfirmMenuDialog = true;
		}
	}
		
	/// <summary>
	/// Ignored while already paused, after game over, or while either tip is open. Clearing
	/// isGameStarted also stops the bar in FixedUpdate and the clock in Update.
	/// </summary>
	public void Pause(){
		
		if (!MainMenu.isPaused && !MainMenu.isGameOver && !MainMenu.showTipsWindowPowerUp && !MainMenu.showTipsWindowDefault)
		{
			//pause game, show buttons 
			Time.timeScale = 0f;
			MainMenu.isGameStarted = false;
			MainMenu.isPaused = true;
			instanceDrawTexure.audioCtrl.pauseSound();
			PauseGameScreen.gameObject.SetActive(true);
			if (instanceDrawTexure.musicCtrl != null && instanceDrawTexure.musicCtrl.isActiveAndEnabled)
			{
				instanceDrawTexure.musicCtrl.Pause();
			}

		}
	}

	/// <summary>
	/// Autopause the game when app is not in focus
	/// </summary>
	private void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			Pause();
		}
	}

	/// <summary>
	/// Losing focus goes through the same guarded Pause, so it does nothing while a tip is showing
	/// or after game over.
	/// </summary>
	private void OnApplicationFocus(bool hasFocus)
	{
		if (!hasFocus)
		{
			Pause();
		}
	}
}
