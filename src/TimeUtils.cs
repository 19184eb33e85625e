/*
 * A scene singleton that runs timed game effects for static callers, which route every coroutine
 * through the instance stored in Awake. Power-up and achievement timers go through
 * WaitAndDeactivate or WaitAndDeactivateAchievement. Each one sets a MainMenu or AchievementsData
 * flag with setBoolParam, applies start effects in beforeCoroutine, waits in a countdown
 * coroutine, applies end effects in afterCoroutine, and then clears the flag. Countdowns compare
 * Time.timeSinceLevelLoad against an end time, stop early on game over and are pushed back while
 * the tips window is open. beforeLock and beforeOverClock carry bar values from a timer's start to
 * its end.
 */
using UnityEngine;
using System.Collections;

public class TimeUtils : MonoBehaviour
{

	/// <summary>
	/// Set in Awake. Every static starter below dereferences it, so they can only be called after
	/// this component has woken.
	/// </summary>
	public static TimeUtils instance = null;
     public static float timeRemaining;
	
	/// <summary>
	/// Bar value captured by beforeCoroutine when a lock starts. afterCoroutine subtracts it to
	/// work out how much to add to MainMenu.boost; beforeOverClock plays the same role for
	/// overclock.
	/// </summary>
	public static float beforeLock;
	public static float beforeOverClock;
	
	void Awake () {
		instance =  this;
	}

	/// <summary>
	/// Destroys the warning object 0.5 seconds after the call.
	/// </summary>
	public static void startCoroutineWarings(GameObject warn) {
		instance.StartCoroutine(instance.ShowWarningAnimation(warn));
	}
	
	/// <summary>
	/// Destroys the object after a fixed 2 seconds.
	/// </summary>
	public static void startCoroutineAdditionalSeconds(GameObject additionalSeconds) {
		instance.StartCoroutine(instance.ShowAdditionalSecondsAnimation(additionalSeconds));
	}
	
	/// <summary>
	/// Unlike the two methods above, this deactivates the object instead of destroying it, so it
	/// can be shown again later.
	/// </summary>
	public static void startCoroutineShowingPoint(GameObject points, float seconds) {
		instance.StartCoroutine(instance.ShowPointsAnimation(points, seconds));
	}
	
	/// <summary>
	/// paramName selects both the flag to toggle and the start and end effects. A name matching
	/// none of the branches just waits out the time.
	/// </summary>
	public static void startCoroutine(float time, string paramName) {
        instance.StartCoroutine(instance.WaitAndDeactivate(time, paramName));
    }

	public static void startAchievementCoroutine(float time, string paramName) {
        instance.StartCoroutine(instance.WaitAndDeactivateAchievement(time, paramName));
    }
	
	/// <summary>
	/// The running message timer is stopped by name and restarted, so a new message always gets a
	/// full 2 seconds. The string overload of StartCoroutine is needed, because StopCoroutine with
	/// a string only stops coroutines started by name.
	/// </summary>
	public static void startMessageCoroutine(string message) {
		DrawTexure.instanceDrawTexure.StopCoroutine("ShownforSeconds");
		instance.StopCoroutine ("ActivateforSecondsMessages");
		
		MainMenu.showTrophy = false;
		instance.setMessageDown(message);
		MainMenu.showMovingDownMessage = true;
			
		instance.StartCoroutine("ActivateforSecondsMessages");
	}

	public static void displaySecActivate( string paramName ) {

	}

	IEnumerator ShowWarningAnimation(GameObject warn) {
		yield return new WaitForSeconds(0.5f);
		Destroy(warn);
	}
	
	IEnumerator ShowAdditionalSecondsAnimation(GameObject additionalSeconds) {
		yield return new WaitForSeconds(2);
		Destroy(additionalSeconds);
	}
	
	IEnumerator ShowPointsAnimation(GameObject points, float seconds) {
		yield return new WaitForSeconds(seconds);
		points.SetActive(false);
	}
	
	/// <summary>
	/// Shows a countdown slot for the power-up and keeps its text current until time runs out.
	/// Overclock always uses slot 4 with the sprites it already has. Other names take the first
	/// inactive slot and swap in their own sprites. The loop breaks at the first inactive slot even
	/// when no name branch matched, leaving currentPowerUp null. Example: with slots 0 and 1 active
	/// and slot 2 inactive, a lock uses slot 2. If every slot is busy, the timer still runs but
	/// nothing is shown.
	/// </summary>
	IEnumerator ActivateforSeconds(float timeActive, string paramName) 
    {

        float activeEndTime = Time.timeSinceLevelLoad + timeActive;
        CircularProgressBar currentPowerUp = null;
		
		if(paramName.Equals("isOverclockActive")){
			MainMenu.powerUpStarted[4].gameObject.SetActive(true);
			MainMenu.powerUpStarted[4].startCountdown(timeActive);
			currentPowerUp = MainMenu.powerUpStarted[4];
		}else {
		
			for(int a=0; a < MainMenu.powerUpStarted.Length; a++) {	
				if( !MainMenu.powerUpStarted[a].gameObject.activeSelf ) {
					if(paramName.Equals("isMultiplierActive")) {
						MainMenu.powerUpStarted[a].foreground.sprite = DrawTexure.instanceDrawTexure.sprites[5];
						MainMenu.powerUpStarted[a].background.sprite = DrawTexure.instanceDrawTexure.sprites[13];
						MainMenu.powerUpStarted[a].gameObject.SetActive(true);
						MainMenu.powerUpStarted[a].startCountdown(timeActive);
						currentPowerUp = MainMenu.powerUpStarted[a];
					}
					if(paramName.Equals("isLockActive")) {
						MainMenu.powerUpStarted[a].foreground.sprite = DrawTexure.instanceDrawTexure.sprites[4];
						MainMenu.powerUpStarted[a].background.sprite = DrawTexure.instanceDrawTexure.sprites[14];
						MainMenu.powerUpStarted[a].gameObject.SetActive(true);
						MainMenu.powerUpStarted[a].startCountdown(timeActive);
						currentPowerUp = MainMenu.powerUpStarted[a];
					}
					if(paramName.Equals("isSlowActive")) {
						MainMenu.powerUpStarted[a].foreground.sprite = DrawTexure.instanceDrawTexure.sprites[10];
						MainMenu.powerUpStarted[a].background.sprite = DrawTexure.instanceDrawTexure.sprites[11];
						MainMenu.powerUpStarted[a].gameObject.SetActive(true);
						MainMenu.powerUpStarted[a].startCountdown(timeActive);
						currentPowerUp = MainMenu.powerUpStarted[a];
					}
					if(paramName.Equals("isBombActive")) {
						MainMenu.powerUpStarted[a].foreground.sprite = DrawTexure.instanceDrawTexure.sprites[1];
						MainMenu.powerUpStarted[a].background.sprite = DrawTexure.instanceDrawTexure.sprites[12];
						MainMenu.powerUpStarted[a].gameObject.SetActive(true);
						MainMenu.powerUpStarted[a].startCountdown(timeActive);
						currentPowerUp = MainMenu.powerUpStarted[a];
					}
						
					break;
				}
			}	
		}
		
		

        // Runs once per frame, since yield return 0 resumes on the next frame. Setting the end
        // time to now during game over or emergency makes the loop exit at the next check.
        while (Time.timeSinceLevelLoad < activeEndTime) 
        {

            //computation logic

            if(MainMenu.isGameOver || MainMenu.isEmergencyMode) {
            	activeEndTime = Time.timeSinceLevelLoad;
            }
            
            // Remaining time is rounded by the "0" format, so 4.6 seconds left shows "5s", and
            // zero or less shows "0s". The text is only assigned when it differs from the current
            // value.
            if(currentPowerUp != null && currentPowerUp.seconds != null) {
				if(currentPowerUp.seconds.text != ((activeEndTime - Time.timeSinceLevelLoad) > 0 ? ((activeEndTime - Time.timeSinceLevelLoad).ToString("0")+"s") : "0s")) {
					currentPowerUp.seconds.text = (activeEndTime - Time.timeSinceLevelLoad) > 0 ? ((activeEndTime - Time.timeSinceLevelLoad).ToString("0")+"s") : "0s";
				}
			}
			
			// Adding each frame's delta to the end time freezes the countdown while the tips
			// window is open.
			if(MainMenu.showTipsWindowPowerUp) {
				activeEndTime += Time.deltaTime;
			}

            yield return 0;

        }
        
        // Frees the slot so a later power-up can claim it.
        if(currentPowerUp != null) {
        	currentPowerUp.gameObject.SetActive(false);
        }

        
        
    
    }
	
	/// <summary>
	/// Countdown used when emergency mode was on at start. Game over ends it, but leaving emergency
	/// mode does not.
	/// </summary>
	IEnumerator ActivateforSecondsEmergency(float timeActive, string paramName) 
    {

        float activeEndTime = Time.timeSinceLevelLoad + timeActive;

        while (Time.timeSinceLevelLoad < activeEndTime) 
        {

            //computation logic

            if(MainMenu.isGameOver) {
            	activeEndTime = Time.timeSinceLevelLoad;
            }
            
            
            

			// Rewritten every frame with truncated seconds, so 9.7 seconds left shows 9.
			MainMenu.message_down = "Emergency State : "+((int)(activeEndTime - Time.timeSinceLevelLoad))+" sec";
			MainMenu.showMovingDownMessage = true;
			
			if(MainMenu.showTipsWindowPowerUp) {
				activeEndTime += Time.deltaTime;
			}

            yield return 0;

        }
        
		// Hides the bottom message once the countdown ends.
		MainMenu.showMovingDownMessage = false;
    
    }

	/// <summary>
	/// Plain wait with no display. It ends early only on game over.
	/// </summary>
	IEnumerator ActivateforSecondsAchievements(float timeActive, string paramName) 
    {

        float activeEndTime = Time.timeSinceLevelLoad + timeActive;

        while (Time.timeSinceLevelLoad < activeEndTime) 
        {

            //computation logic

            if(MainMenu.isGameOver) {
            	activeEndTime = Time.timeSinceLevelLoad;
            }
            
            

            yield return 0;

        }
        
    
    }

	/// <summary>
	/// Fixed 2-second window for a bottom message. It is started and stopped by name from
	/// startMessageCoroutine and from the emergency start branch.
	/// </summary>
	IEnumerator ActivateforSecondsMessages() 
    {

        float activeEndTime = Time.timeSinceLevelLoad + 2;

        while (Time.timeSinceLevelLoad < activeEndTime) 
        {

            //computation logic

            if(MainMenu.isGameOver) {
            	activeEndTime = Time.timeSinceLevelLoad;
            }
            
            
            

            yield return 0;

        }
        
		MainMenu.showMovingDownMessage = false;
    
    }

	
	/// <summary>
	/// The flag is raised before the wait and cleared only after afterCoroutine has run. That way
	/// afterCoroutine can still see which other timers are active. The emergency check happens
	/// once, after setBoolParam, so an "isEmergencyMode" timer always takes the emergency
	/// countdown. Any other timer started during an emergency takes it as well. yield return
	/// StartCoroutine suspends this method until the inner countdown finishes.
	/// </summary>
	private IEnumerator WaitAndDeactivate(float timeActive, string paramName)
    {
    	//set param true
		setBoolParam(paramName, true);
		beforeCoroutine(paramName);
		//if emergency wait in emergency coroutine
		//else wait for seconds
		if(MainMenu.isEmergencyMode) {
        	yield return StartCoroutine(ActivateforSecondsEmergency(timeActive, paramName));
		}else {
			yield return StartCoroutine(ActivateforSeconds(timeActive,paramName));
		}
		
		afterCoroutine(paramName);
		
		setBoolParam(paramName, false);
    }

	/// <summary>
	/// Same sequence as WaitAndDeactivate, but it always uses the display-free achievement wait.
	/// </summary>
	private IEnumerator WaitAndDeactivateAchievement(float timeActive, string paramName)
    {
    	//set param true
		setBoolParam(paramName, true);
		beforeCoroutine(paramName);
		yield return StartCoroutine(ActivateforSecondsAchievements(timeActive, paramName));
		
		afterCoroutine(paramName);
		
		setBoolParam(paramName, false);
    }
	
	/// <summary>
	/// Maps a parameter name to its static flag. Unknown names change nothing.
	/// </summary>
	public void setBoolParam(string paramName, bool isActive) {
		
        if(paramName.Equals("isMultiplierActive")) {
        	MainMenu.isMultiplierActive = isActive;
		}else if(paramName.Equals("isLockActive")) {
			MainMenu.isLockActive = isActive;
		}else if(paramName.Equals("isOverclockActive")) {
			MainMenu.isOverclockActive = isActive;
		}else if(paramName.Equals("isSlowActive")) {
			MainMenu.isSlowActive = isActive;
		}else if(paramName.Equals("isBombActive")) {
			MainMenu.isBombActive = isActive;
		}else if(paramName.Equals("isEmergencyMode")) {
			MainMenu.isEmergencyMode = isActive;
		}else if(paramName.Equals("blockbusterAchievement")) {
			AchievementsData.isBlockbusterAchievementTimerActive = isActive;
			// The counter is zeroed both on start and on end. On start, beforeCoroutine then
			// overwrites it with the current score, because it runs after this call.
			AchievementsData.blockbusterAchievementCounter = 0;
		}else if(paramName.Equals("tapoutAchievement")) {
			AchievementsData.isTapOutAchievementTimerActive = isActive;
		}else if(paramName.Equals("highYieldAchievement")) {
			AchievementsData.isHighYieldAchievementTimerActive = isActive;
		}else if(paramName.Equals("comboMasterAchievement")) {
			AchievementsData.isComboMasterAchievementTimerActive = isActive;
		}
		
	}

	/// <summary>
	/// Applies start effects for a timer. In each spawner, element 1 of powers is the icon checked
	/// by name. The Count &gt; 1 guard skips spawners without one.
	/// </summary>
	public void beforeCoroutine(string coroutineName) {

        if(coroutineName.Equals("isLockActive")) {
			
			// Saved for the boost adjustment made when the lock ends.
			beforeLock = MainMenu.GetBarDisplay();
			
			for(int a=0; a<SpawnerPowerUps.spawnersPowerUp.Length; a++) {
		 		if(SpawnerPowerUps.spawnersPowerUp[a].powers.Count > 1 && SpawnerPowerUps.spawnersPowerUp[a].powers[1].name == "PowerUpLock") {
		 			SpawnerPowerUps.spawnersPowerUp[a].powers[1].disableImage();
		 		}
		 	}
		}else if(coroutineName.Equals("isSlowActive")) {
			Scoring.speedChanged = true;
			Scoring.boostSpeedChanged = true;
			
			for(int a=0; a<SpawnerPowerUps.spawnersPowerUp.Length; a++) {
				if(SpawnerPowerUps.spawnersPowerUp[a].powers.Count > 1 && SpawnerPowerUps.spawnersPowerUp[a].powers[1].name == "PowerUpSlow") {
					SpawnerPowerUps.spawnersPowerUp[a].powers[1].disableImage();
				}
		 	}
		}else if(coroutineName.Equals("isOverclockActive")) {
			
			// Overclock also hides the Multiplier object and disables lock icons as well as its
			// own. afterCoroutine restores both.
			beforeOverClock = MainMenu.GetBarDisplay();
			
			DrawTexure.instanceDrawTexure.Multiplier.gameObject.SetActive(false);
			
			for(int a=0; a<SpawnerPowerUps.spawnersPowerUp.Length; a++) {
				if(SpawnerPowerUps.spawnersPowerUp[a].powers.Count > 1 && SpawnerPowerUps.spawnersPowerUp[a].powers[1].name == "PowerUpOverClock") {
					SpawnerPowerUps.spawnersPowerUp[a].powers[1].disableImage();
				}
				if(SpawnerPowerUps.spawnersPowerUp[a].powers.Count > 1 && SpawnerPowerUps.spawnersPowerUp[a].powers[1].name == "PowerUpLock") {
					SpawnerPowerUps.spawnersPowerUp[a].powers[1].disableImage();
				}
		 	}
		}else if(coroutineName.Equals("isEmergencyMode")) {
			
			// Opens the emergency tip and pauses play. showTipsWindowPowerUp makes every running
			// countdown extend its end time while the tip is shown.
			if(UserPrefs.doShowTip(16)) {
				DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 16;
				DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().Emergency.gameObject.SetActive(true);
				DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);
				MainMenu.showTipsWindowPowerUp = true;
				MainMenu.isGameStarted = false;
				MainMenu.enableTap = false;
				MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
			}
			
			DrawTexure.instanceDrawTexure.Multiplier.gameObject.SetActive(true);
			
			// Stops any pending message timer, which would otherwise hide the bottom message that
			// the emergency countdown writes every frame.
			DrawTexure.instanceDrawTexure.StopCoroutine("ShownforSeconds");
			instance.StopCoroutine ("ActivateforSecondsMessages");
			
			MainMenu.showTrophy = false;
			GameObject.Find("warn3").GetComponent<WarningsControler>().ChangeWarningImageToNotEmpty();
			WarningsControler.blinkStartTime = Time.timeSinceLevelLoad;
			MainMenu.deactivateAll();
			Scoring.isFirst3rdWarning = false;
			Scoring.currentWarns = 2;
			DrawTexure.instanceDrawTexure.audioCtrl.playEmergencySound();
            //deactivate all signs
        	for (int a=0; a<SpawnerPowerUps.spawnersPowerUp.Length; a++) {
                if(SpawnerPowerUps.spawnersPowerUp[a].powers.Count > 1) {
					SpawnerPowerUps.spawnersPowerUp[a].powers[1].disableImage();
				}
			}

			// Score at emergency start, reported as the Against The Odds value if the emergency is
			// survived in lazy mode.
			AchievementsData.againstTheOddsAchievementCounter = Scoring.score;
		}else if(coroutineName.Equals("blockbusterAchievement")) {
			AchievementsData.blockbusterAchievementCounter = Scoring.score;
		}else if(coroutineName.Equals("isMultiplierActive")) {
			
			for(int a=0; a<SpawnerPowerUps.spawnersPowerUp.Length; a++) {
				
				if(SpawnerPowerUps.spawnersPowerUp[a].powers.Count > 1 && SpawnerPowerUps.spawnersPowerUp[a].powers[1].name == "PowerUpMulti") {
					SpawnerPowerUps.spawnersPowerUp[a].powers[1].disableImage();
				}
			}
			
		}else if(coroutineName.Equals("isBombActive")) {
			
			for(int a=0; a<SpawnerPowerUps.spawnersPowerUp.Length; a++) {
				if(SpawnerPowerUps.spawnersPowerUp[a].powers.Count > 1 && SpawnerPowerUps.spawnersPowerUp[a].powers[1].name == "PowerUpBomb") {
					SpawnerPowerUps.spawnersPowerUp[a].powers[1].disableImage();
				}
		 	}
		}
		
		
		
	}
	
	/// <summary>
	/// Applies end effects. It runs before the flag for this name is cleared, so other flags it
	/// reads reflect timers still running.
	/// </summary>
	public void afterCoroutine(string coroutineName) {

        if(coroutineName.Equals("isLockActive")) {
		 	// Brings boost up by how far the expression has moved past the saved bar value.
		 	// Example: if beforeLock was 100 and the expression now gives 130, boost grows by 30.
		 	float scoreAfterLock = (Time.timeSinceLevelLoad - MainMenu.gamePauseTime) * Scoring.boostSpeed - MainMenu.boost;
		 	float diffLock = scoreAfterLock - beforeLock;
			MainMenu.boost += diffLock;
			
			// Emergency and overclock also keep lock icons disabled, so the icon only returns when
			// neither is active.
			if(!MainMenu.isEmergencyMode && !MainMenu.isOverclockActive) {
				for(int a=0; a<SpawnerPowerUps.spawnersPowerUp.Length; a++) {
					if(SpawnerPowerUps.spawnersPowerUp[a].powers.Count > 1 && SpawnerPowerUps.spawnersPowerUp[a].powers[1].name == "PowerUpLock") {
						SpawnerPowerUps.spawnersPowerUp[a].powers[1].enableImage();
					}
					
			 	}
			}
		}else if(coroutineName.Equals("isSlowActive")) {
			Scoring.speedChanged = true;
			Scoring.boostSpeedChanged = true;
			
			if(!MainMenu.isEmergencyMode) {
				for(int a=0; a<SpawnerPowerUps.spawnersPowerUp.Length; a++) {
					if(SpawnerPowerUps.spawnersPowerUp[a].powers.Count > 1 && SpawnerPowerUps.spawnersPowerUp[a].powers[1].name == "PowerUpSlow") {
						SpawnerPowerUps.spawnersPowerUp[a].powers[1].enableImage();
					}
			 	}
		 	}
		}else if(coroutineName.Equals("isOverclockActive")) {
			
			DrawTexure.instanceDrawTexure.Multiplier.gameObject.SetActive(true);
			
			// Same boost adjustment as the lock branch, using beforeOverClock.
			float scoreAfterOverclock = (Time.timeSinceLevelLoad - MainMenu.gamePauseTime) * Scoring.boostSpeed - MainMenu.boost;
		 	float diffOverclock = scoreAfterOverclock - beforeOverClock;
			MainMenu.boost += diffOverclock;
			
			if(!MainMenu.isEmergencyMode && !MainMenu.isLockActive) {
				for(int a=0; a<SpawnerPowerUps.spawnersPowerUp.Length; a++) {
					if(SpawnerPowerUps.spawnersPowerUp[a].powers.Count > 1 && SpawnerPowerUps.spawnersPowerUp[a].powers[1].name == "PowerUpLock") {
						SpawnerPowerUps.spawnersPowerUp[a].powers[1].enableImage();
					}
			 	}
		 	}
			
		 	// Counts finished overclocks in against-the-clock mode, but not when the game is
		 	// already over.
		 	if(!MainMenu.isGameOver && MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Over_The_Top_10) {
				AchievementsData.overTheTopAchievementCounter += 1;
				AchievementManager.achievementListener("Over The Top", AchievementsData.overTheTopAchievementCounter);
			}
		}else if(coroutineName.Equals("isEmergencyMode")) {
			
			// Restores the warning image and sound. The game-over sound plays only after the
			// emergency sound has been stopped.
			GameObject.Find("warn3").GetComponent<WarningsControler>().ChangeWarningImageToEmpty();
			DrawTexure.instanceDrawTexure.audioCtrl.stopSound();
			if(MainMenu.isGameOver) {
				DrawTexure.instanceDrawTexure.audioCtrl.playGameOverSound();
			}

			//activate all signs
        	for (int a=0; a<SpawnerPowerUps.spawnersPowerUp.Length; a++) {
                if(SpawnerPowerUps.spawnersPowerUp[a].powers.Count > 1) {
					SpawnerPowerUps.spawnersPowerUp[a].powers[1].enableImage();
				}
			}


			// Reaching here without game over means the emergency was survived.
			if(!MainMenu.isGameOver) {
				AchievementsData.isAfterEmergencyMode = true;
				
				if (MainMenu.isLazyMode && !AchievementsData.is_achievements_Reborn_16)
				{
				 	AchievementManager.achievementListener("Reborn", 1);
				}
			
				if (MainMenu.isLazyMode && !AchievementsData.is_achievements_Against_The_Odds_22)
				{
				 	AchievementManager.achievementListener("Against The Odds", AchievementsData.againstTheOddsAchievementCounter);
				}
			}
		}else if(coroutineName.Equals("isMultiplierActive")) {
			
			if(!MainMenu.isEmergencyMode) {
				
				for(int a=0; a<SpawnerPowerUps.spawnersPowerUp.Length; a++) {
					if(SpawnerPowerUps.spawnersPowerUp[a].powers.Count > 1 && SpawnerPowerUps.spawnersPowerUp[a].powers[1].name == "PowerUpMulti") {
						SpawnerPowerUps.spawnersPowerUp[a].powers[1].enableImage();
					}
			 	}
			}

		}else if(coroutineName.Equals("isBombActive")) {
			
			if(!MainMenu.isEmergencyMode) {
				for(int a=0; a<SpawnerPowerUps.spawnersPowerUp.Length; a++) {
					if(SpawnerPowerUps.spawnersPowerUp[a].powers.Count > 1 && SpawnerPowerUps.spawnersPowerUp[a].powers[1].name == "PowerUpBomb") {
						SpawnerPowerUps.spawnersPowerUp[a].powers[1].enableImage();
					}
			 		
			 	}
			}
		}else if(coroutineName.Equals("blockbusterAchievement")) {
			
			// Reports the score stored when the blockbuster timer started. setBoolParam zeroes it
			// right after.
			if (!AchievementsData.is_achievements_Blockbuster_20) {
				AchievementManager.achievementListener("Blockbuster", AchievementsData.blockbusterAchievementCounter);
			}

		}else if(coroutineName.Equals("tapoutAchievement")) {
			
			// Reports the current warning count when the tap-out timer ends in against-the-clock
			// mode.
			if (MainMenu.isAgainstTheClockMode
				&& !AchievementsData.is_achievements_Tap_Out_02
				) {
				AchievementManager.achievementListener("Tap Out", Scoring.currentWarns);
			}
		}else if(coroutineName.Equals("comboMasterAchievement")) {
			
			// Reports comboMasterTempScore at the end of the combo timer in against-the-clock
			// mode.
			if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Combo_Master_13) {
				AchievementManager.achievementListener("Combo Master", AchievementsData.comboMasterTempScore);
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Only sets the text. Callers decide when the message is shown.
	/// </summary>
	public void setMessageDown(string msg) {
		MainMenu.message_down = msg;
	}
}
