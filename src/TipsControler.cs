/*
 * Runs a tutorial overlay of balloon panels that slide in and out under 2D physics forces, and a
 * one-step window for later tips. Start calls init to lay out the panels, then shows the window
 * only when default tips are on, the game was not restarted and tip 0 is still pending. Each
 * TutorialOK call advances tipCount by at most one step, once the current balloon has stopped and
 * FixedUpdate has hidden the one pushed out before it. index holds the sibling index of the HUD
 * element raised by 100, so it draws in front of the overlay, and the step that leaves it lowers
 * it by 100 again. Finishing or skipping marks tips skipped in UserPrefs, blocks taps for 0.2
 * seconds, calls init again and writes pause timing and flags back to MainMenu statics.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TipsControler : MonoBehaviour {
	
	public GameObject Ballon;
	public GameObject Subject;
	public GameObject Title;

	public GameObject Ballon1;
	public GameObject Ballon2;
	public GameObject Ballon3;
	public GameObject Ballon4;
	public GameObject Ballon5;
	public GameObject Ballon6;
	public GameObject Ballon7;
	public GameObject Ballon8;

	public GameObject Bloxy;

	public GameObject Wall_Left;
	public GameObject Wall_Right;
	public GameObject Wall_Right_Bloxy;

	/// <summary>
	/// Tutorial step reached, from 0 to 7; at 7 the last balloon is showing and the next OK ends
	/// the tutorial.
	/// </summary>
	private int tipCount;
	/// <summary>
	/// Raised sibling index of the highlighted HUD element. For example, boostMeter at sibling 4
	/// gives index 104, and subtracting 100 later puts it back at 4.
	/// </summary>
	private int index;

	public BoostMeter boostMeter;
	public GameObject boostPad;
	public GameObject timeDefault;
	public GameObject levelDefault;

	public GameObject boostPointer;
	public GameObject timePointer;
	public GameObject levelPointer;
	public GameObject bluebloxPointer1;
	public GameObject redbloxPointer;


	public Image blocks;

	public Image powerSlots;

	public Button SkipButton;
	public Button NextButton;
	public Button OKButton;

	// Use this for initialization
	void Start(){
		// Runs before the visibility check, so the layout is reset even when the window ends up
		// hidden.
		init ();
		if (MainMenu.showTipsWindowDefault) {
			if (!MainMenu.isGameRestarted && UserPrefs.doShowTip (0)) {
				gameObject.SetActive (true);
				// Keeps taps from reaching MainMenu while the tutorial is open.
				MainMenu.enableTap = false;
			} else {
				gameObject.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Parks Subject and Title off-screen at x -1280 and +1280. While tip 0 is pending it stages
	/// Ballon1 and Ballon2 at their start positions for the multi-step tutorial; otherwise it shows
	/// the single Ballon with the OK button instead of Next.
	/// </summary>
	void init(){
		index = 0;

		Subject.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (-1280, 610);
		Subject.gameObject.layer = LayerMask.NameToLayer ("Wall_Right");
		Title.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (1280, 885);
		Title.gameObject.layer = LayerMask.NameToLayer ("Wall_Left_Title");

		// Tip 0 pending: only positions are set here, and TutorialOK activates balloons one at a
		// time.
		if (UserPrefs.doShowTip (0)) {
			Ballon1.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (1400, 575);
			Ballon2.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (1280, 695);
			Wall_Right.gameObject.GetComponent<Transform> ().localPosition = new Vector2 (-167, -220);
		} else {
			Ballon.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (1280, 637);
			Wall_Right_Bloxy.SetActive (true);
			Wall_Right_Bloxy.gameObject.GetComponent<Transform> ().localPosition = new Vector2 (-167, 179);
			Wall_Right.gameObject.GetComponent<Transform> ().localPosition = new Vector2 (-167, -220);
			Wall_Right.gameObject.SetActive (true);
			Ballon.gameObject.SetActive (true);
			Subject.gameObject.SetActive (true);
			Title.gameObject.SetActive (true);
			Ballon1.gameObject.SetActive (false);
			NextButton.gameObject.SetActive(false);
			OKButton.gameObject.SetActive(true);
			blocks.gameObject.SetActive(false);
			powerSlots.gameObject.SetActive(false);
		}

		Bloxy.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (-1000, -220);
		// TutorialOK moves Wall_Left to the height of each incoming balloon, for example y 695 for
		// Ballon2 and 573 for Ballon3. This puts it back at Ballon1's height of 575.
		Wall_Left.gameObject.GetComponent<Transform> ().localPosition = new Vector2 (-600, 575);
	}
	
	/// <summary>
	/// Each active balloon that has drifted left past x -1436 goes back to its own start position,
	/// back on the Wall_Left layer, and is deactivated. TutorialOK waits for that deactivation
	/// before taking the next step. The start positions match the ones init and the steps expect,
	/// such as (1400, 575) for Ballon1.
	/// </summary>
	void FixedUpdate(){
			if (Ballon1.gameObject.activeSelf) {
				if (Ballon1.gameObject.GetComponent<RectTransform> ().localPosition.x < -1436) {
					Ballon1.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (1400, 575);
					Ballon1.gameObject.layer = LayerMask.NameToLayer ("Wall_Left");
					Ballon1.gameObject.SetActive (false);
				}
			}
		
			if (Ballon2.gameObject.activeSelf) {
				if (Ballon2.gameObject.GetComponent<RectTransform> ().localPosition.x < -1436) {
					Ballon2.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (1280, 695);
					Ballon2.gameObject.layer = LayerMask.NameToLayer ("Wall_Left");
					Ballon2.gameObject.SetActive (false); 
				}
			}

			if (Ballon3.gameObject.activeSelf) {
				if (Ballon3.gameObject.GetComponent<RectTransform> ().localPosition.x < -1436) {
					Ballon3.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (1436, 573);
					Ballon3.gameObject.layer = LayerMask.NameToLayer ("Wall_Left");
					Ballon3.gameObject.SetActive (false); 
				}
			}
		
			if (Ballon4.gameObject.activeSelf) {
				if (Ballon4.gameObject.GetComponent<RectTransform> ().localPosition.x < -1436) {
					Ballon4.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (1280, 553);
					Ballon4.gameObject.layer = LayerMask.NameToLayer ("Wall_Left");
					Ballon4.gameObject.SetActive (false); 
				}
			}
		
			if (Ballon5.gameObject.activeSelf) {
				if (Ballon5.gameObject.GetComponent<RectTransform> ().localPosition.x < -1436) {
					Ballon5.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (1336, 695);
					Ballon5.gameObject.layer = LayerMask.NameToLayer ("Wall_Left");
					Ballon5.gameObject.SetActive (false); 
				}
			}

			if (Ballon6.gameObject.activeSelf) {
				if (Ballon6.gameObject.GetComponent<RectTransform> ().localPosition.x < -1436) {
					Ballon6.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (1436, 612);
					Ballon6.gameObject.layer = LayerMask.NameToLayer ("Wall_Left");
					Ballon6.gameObject.SetActive (false); 
				}
			}
			
			if (Ballon7.gameObject.activeSelf) {
				if (Ballon7.gameObject.GetComponent<RectTransform> ().localPosition.x < -1436) {
					Ballon7.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (1336, 673);
					Ballon7.gameObject.layer = LayerMask.NameToLayer ("Wall_Left");
					Ballon7.gameObject.SetActive (false); 
				}
			}
			
			if (Ballon8.gameObject.activeSelf) {
				if (Ballon8.gameObject.GetComponent<RectTransform> ().localPosition.x < -1436) {
					Ballon8.gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (1336, 611);
					Ballon8.gameObject.layer = LayerMask.NameToLayer ("Wall_Left");
					Ballon8.gameObject.SetActive (false); 
				}
			}
	}
	
	/// <summary>
	/// Three cases: tip 0 pending with tipCount below 7 takes one tutorial step, tipCount 7 ends
	/// the tutorial, and tipToShow 11 to 18 closes a single tip. Within one call at most one step
	/// fires, because each later step needs the balloon just pushed out to be inactive, and only
	/// FixedUpdate does that.
	/// </summary>
	public void TutorialOK(){
	
		if (UserPrefs.doShowTip (0) && tipCount != 7) {
			// Step 0 needs Ballon2 hidden and Ballon1 fully at rest. Then Ballon1 gets a -15 x
			// force to slide out, Ballon2 appears with the same force, and Wall_Left moves to
			// Ballon2's height.
			if (tipCount == 0 && !Ballon2.gameObject.activeSelf) {
				// Exact zero comparison, so an OK pressed while the balloon is still moving does
				// nothing.
				if (Ballon1.gameObject.GetComponent<Rigidbody2D> ().velocity.magnitude == 0) {
					tipCount++;
					Ballon1.gameObject.layer = LayerMask.NameToLayer ("Wall_Right");
					Ballon1.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Ballon2.gameObject.SetActive (true);
					Ballon2.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Wall_Left.gameObject.GetComponent<Transform> ().localPosition = new Vector2 (-509, 695);
				}
			}
			// From here on each step checks that the balloon pushed out in the previous step is
			// gone and the current one has stopped, then pushes the current one out and brings in
			// the next.
			if (tipCount == 1 && !Ballon1.gameObject.activeSelf) {
				if (Ballon2.gameObject.GetComponent<Rigidbody2D> ().velocity.magnitude == 0) {
					tipCount++;
					bluebloxPointer1.gameObject.SetActive(false);
					redbloxPointer.gameObject.SetActive(true);
					Ballon2.gameObject.layer = LayerMask.NameToLayer ("Wall_Right");
					Ballon2.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Ballon3.gameObject.SetActive (true);
					Ballon3.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Wall_Left.gameObject.GetComponent<Transform> ().localPosition = new Vector2 (-665, 573);
				}
			}
			// Step 2 swaps the red-block pointer for the power slots panel.
			if (tipCount == 2 && !Ballon2.gameObject.activeSelf) {
				if (Ballon3.gameObject.GetComponent<Rigidbody2D> ().velocity.magnitude == 0) {
					tipCount++;
					redbloxPointer.gameObject.SetActive(false);
					powerSlots.gameObject.SetActive(true);
					Ballon3.gameObject.layer = LayerMask.NameToLayer ("Wall_Right");
					Ballon3.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Ballon4.gameObject.SetActive (true);
					Ballon4.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Wall_Left.gameObject.GetComponent<Transform> ().localPosition = new Vector2 (-683, 553);
				}
			}
			// Step 3 hides the power slots and blocks, moves Wall_Right from x -167 to -25, and
			// loads the highlighted boost pad sprite from Resources. It then raises boostMeter by
			// 100 and puts SkipButton one place after it, so the button still draws above the
			// raised meter.
			if (tipCount == 3 && !Ballon3.gameObject.activeSelf) {
				if (Ballon4.gameObject.GetComponent<Rigidbody2D> ().velocity.magnitude == 0) {
					tipCount++;
					powerSlots.gameObject.SetActive(false);
					blocks.gameObject.SetActive(false);
					Ballon4.gameObject.layer = LayerMask.NameToLayer ("Wall_Right");
					Ballon4.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Ballon5.gameObject.SetActive (true);
					Ballon5.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Wall_Left.gameObject.GetComponent<Transform> ().localPosition = new Vector2 (-545, 695);
					Wall_Right.gameObject.GetComponent<Transform> ().localPosition = new Vector2 (-25, -220);
					boostPad.GetComponent<Image> ().overrideSprite = Resources.Load<Sprite> ("Images/theme_default/UI/main-boost-col");
					index = boostMeter.GetComponent<Transform>().GetSiblingIndex();
					index += 100;
					boostMeter.GetComponent<Transform>().SetSiblingIndex(index);
					SkipButton.GetComponent<Transform>().SetSiblingIndex(index + 1);
					boostPointer.gameObject.SetActive(true);
				}
			}
			// Step 4 restores the boost sprite and lowers boostMeter by 100 before index is
			// overwritten with timeDefault's sibling index. Reversing that order would lose
			// boostMeter's place.
			if (tipCount == 4 && !Ballon4.gameObject.activeSelf) {
				if (Ballon5.gameObject.GetComponent<Rigidbody2D> ().velocity.magnitude == 0) {
					tipCount++;
					Ballon5.gameObject.layer = LayerMask.NameToLayer ("Wall_Right");
					Ballon5.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Ballon6.gameObject.SetActive (true);
					Ballon6.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Wall_Left.gameObject.GetComponent<Transform> ().localPosition = new Vector2 (-615, 612);
					boostPad.GetComponent<Image> ().overrideSprite = Resources.Load<Sprite> ("Images/theme_default/UI/main-boost");
					index -= 100;
					boostMeter.GetComponent<Transform>().SetSiblingIndex(index);
					boostPointer.gameObject.SetActive(false);
					timePointer.gameObject.SetActive(true);
					index = timeDefault.GetComponent<Transform>().GetSiblingIndex();
					index += 100;
					timeDefault.GetComponent<Transform>().SetSiblingIndex(index);
				}
			}
			// Step 5 only changes balloons; the time element stays raised.
			if (tipCount == 5 && !Ballon5.gameObject.activeSelf) {
				if (Ballon6.gameObject.GetComponent<Rigidbody2D> ().velocity.magnitude == 0) {
					tipCount++;
					Ballon6.gameObject.layer = LayerMask.NameToLayer ("Wall_Right");
					Ballon6.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Ballon7.gameObject.SetActive (true);
					Ballon7.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Wall_Left.gameObject.GetComponent<Transform> ().localPosition = new Vector2 (-580, 673);
				}
			}
			// Step 6 lowers timeDefault and raises levelDefault in the same lower-then-reuse order
			// as step 4.
			if (tipCount == 6 && !Ballon6.gameObject.activeSelf) {
				if (Ballon7.gameObject.GetComponent<Rigidbody2D> ().velocity.magnitude == 0) {
					tipCount++;
					Ballon7.gameObject.layer = LayerMask.NameToLayer ("Wall_Right");
					Ballon7.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Ballon8.gameObject.SetActive (true);
					Ballon8.gameObject.GetComponent<ConstantForce2D> ().force = new Vector2 (-15, 0);
					Wall_Left.gameObject.GetComponent<Transform> ().localPosition = new Vector2 (-580, 611);
					index -= 100;
					timeDefault.GetComponent<Transform>().SetSiblingIndex(index);
					timePointer.gameObject.SetActive(false);
					index = levelDefault.GetComponent<Transform>().GetSiblingIndex();
					index += 100;
					levelDefault.GetComponent<Transform>().SetSiblingIndex(index);
					levelPointer.gameObject.SetActive(true);
				}
			}
		}
		else if (UserPrefs.doShowTip (0) && tipCount == 7) {
			index -= 100;
			levelDefault.GetComponent<Transform>().SetSiblingIndex(index);
			levelPointer.gameObject.SetActive(false);

			UserPrefs.skipTip (0);
			// Started on DrawTexure's instance because this GameObject is deactivated below, and
			// that would stop a coroutine running on it.
			DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f)); // 0.2f
			// Runs after skipTip(0), so init takes the single-tip layout branch ready for later
			// tips.
			init();

			MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
			MainMenu.showTipsWindowDefault = false;
			MainMenu.showTipsWindowPowerUp = false;
			MainMenu.message_down = MainMenu.LMan.getString("tap_to_start");
			// The moving message and timer are placed 126 units below their stored positions.
			DrawTexure.instanceDrawTexure.movingDownMessages.GetComponent<RectTransform>().localPosition 
			= new Vector3(MainMenu.movingDownMessagesPosition.x, MainMenu.movingDownMessagesPosition.y - 126f);
			DrawTexure.instanceDrawTexure.Timer.GetComponent<RectTransform>().localPosition 
			= new Vector3(MainMenu.timerPosition.x, MainMenu.timerPosition.y - 126f);
			// Ballon8 is never pushed out by a force, so it is hidden here directly.
			Ballon8.gameObject.SetActive (false);
			MainMenu.showMovingDownMessage = true;
			gameObject.SetActive(false);
		}
		else if (MainMenu.tipToShow == 11) {
			UserPrefs.skipTip (MainMenu.tipToShow);
			DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f)); // 0.2f
			init();

			MainMenu.totalPauseTime += Time.timeSinceLevelLoad - MainMenu.timeBeforePause;
			MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
			MainMenu.showTipsWindowPowerUp = false;
			gameObject.SetActive(false);
			MainMenu.isGameStarted = true;
		}
		else if (MainMenu.tipToShow == 12) {
			UserPrefs.skipTip (MainMenu.tipToShow);
			DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f)); // 0.2f
			init();

			MainMenu.totalPauseTime += Time.timeSinceLevelLoad - MainMenu.timeBeforePause;
			MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
			MainMenu.showTipsWindowPowerUp = false;
			gameObject.SetActive(false);
			MainMenu.isGameStarted = true;
		}
		else if (MainMenu.tipToShow == 13) {
			UserPrefs.skipTip (MainMenu.tipToShow);
			DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f)); // 0.2f
			init();

			MainMenu.totalPauseTime += Time.timeSinceLevelLoad - MainMenu.timeBeforePause;
			MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
			MainMenu.showTipsWindowPowerUp = false;
			gameObject.SetActive(false);
			MainMenu.isGameStarted = true;
		}
		else if (MainMenu.tipToShow == 14) {
			UserPrefs.skipTip (MainMenu.tipToShow);
			DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f)); // 0.2f
			init();

			MainMenu.totalPauseTime += Time.timeSinceLevelLoad - MainMenu.timeBeforePause;
			MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
			MainMenu.showTipsWindowPowerUp = false;
			gameObject.SetActive(false);
			MainMenu.isGameStarted = true;
		}
		else if (MainMenu.tipToShow == 15) {
			UserPrefs.skipTip (MainMenu.tipToShow);
			DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f)); // 0.2f
			init();

			MainMenu.totalPauseTime += Time.timeSinceLevelLoad - MainMenu.timeBeforePause;
			MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
			MainMenu.showTipsWindowPowerUp = false;
			gameObject.SetActive(false);
			MainMenu.isGameStarted = true;
		}
		else if (MainMenu.tipToShow == 16) {
			UserPrefs.skipTip (MainMenu.tipToShow);
			DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f)); // 0.2f
			init();

			MainMenu.totalPauseTime += Time.timeSinceLevelLoad - MainMenu.timeBeforePause;
			MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
			MainMenu.showTipsWindowPowerUp = false;
			gameObject.SetActive(false);
			MainMenu.isGameStarted = true;
		}
		else if (MainMenu.tipToShow == 17) {
			UserPrefs.skipTip (MainMenu.tipToShow);
			DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f)); // 0.2f
			init();

			MainMenu.totalPauseTime += Time.timeSinceLevelLoad - MainMenu.timeBeforePause;
			MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
			MainMenu.showTipsWindowPowerUp = false;
			gameObject.SetActive(false);
			MainMenu.isGameStarted = true;
		}
		else if (MainMenu.tipToShow == 18) {
			UserPrefs.skipTip (MainMenu.tipToShow);
			DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f)); // 0.2f
			init();

			MainMenu.totalPauseTime += Time.timeSinceLevelLoad - MainMenu.timeBeforePause;
			MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
			MainMenu.showTipsWindowPowerUp = false;
			gameObject.SetActive(false);
			MainMenu.isGameStarted = true;
		}
	}
	
	/// <summary>
	/// The pointer that is on marks the raised element (its raised sibling index is clamped to the
	/// last place, so it cannot be compared with index); only that element is lowered by 100.
	/// </summary>
	public void TutorialSkipAll(){
		if (levelPointer.gameObject.activeSelf) {
			index -= 100;
			levelDefault.GetComponent<Transform>().SetSiblingIndex(index);
		}
		if (timePointer.gameObject.activeSelf) {
			index -= 100;
			timeDefault.GetComponent<Transform>().SetSiblingIndex(index);
		}
		if (boostPointer.gameObject.activeSelf) {
			index -= 100;
			boostMeter.GetComponent<Transform>().SetSiblingIndex(index);
			boostPad.GetComponent<Image> ().overrideSprite = Resources.Load<Sprite> ("Images/theme_default/UI/main-boost");
		}
		// Tip 0 pending: ends the tutorial as the final OK does. Otherwise every tip is skipped
		// and the game resumes as in the 11 to 18 branches.
		if (UserPrefs.doShowTip(0)) {
			UserPrefs.skipTip (0);
			DrawTexure.instanceDrawTexure.StartCoroutine (PauseforSecondsDisableTap (0.2f)); // 0.2f
			init ();

			// The pointers are cleared here because init leaves them as they are.
			boostPointer.gameObject.SetActive(false);
			timePointer.gameObject.SetActive(false);
			levelPointer.gameObject.SetActive(false);
			MainMenu.message_down = MainMenu.LMan.getString("tap_to_start");
			DrawTexure.instanceDrawTexure.movingDownMessages.GetComponent<RectTransform>().localPosition 
			= new Vector3(MainMenu.movingDownMessagesPosition.x, MainMenu.movingDownMessagesPosition.y - 126f);
			DrawTexure.instanceDrawTexure.Timer.GetComponent<RectTransform>().localPosition 
			= new Vector3(MainMenu.timerPosition.x, MainMenu.timerPosition.y - 126f);
			MainMenu.showMovingDownMessage = true;
			MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
			MainMenu.showTipsWindowDefault = false;
			MainMenu.showTipsWindowPowerUp = false;
			gameObject.SetActive(false);
		}
		else {
			// Marks all tips skipped, not just the one showing.
			UserPrefs.skipAllTips ();
			DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f)); // 0.2f
			init();
			
			MainMenu.totalPauseTime += Time.timeSinceLevelLoad - MainMenu.timeBeforePause;
			MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
			MainMenu.showTipsWindowPowerUp = false;
			gameObject.SetActive(false);
			MainMenu.isGameStarted = true;
		}
	}
	
	/// <summary>
	/// Blocks taps for waitTime real seconds; for example, starting at 12.0 with 0.2 it unblocks
	/// once real time reaches 12.2. realtimeSinceStartup is not affected by Time.timeScale, and
	/// yield return 0 waits one frame per check.
	/// </summary>
	private IEnumerator PauseforSecondsDisableTap(float waitTime) {
		MainMenu.enableTap = false;
		float pauseEndTime = Time.realtimeSinceStartup + waitTime;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		MainMenu.enableTap = true;
	}
}
