/*
 * Drives one icon in a row of three warning icons. Each frame, the icon named warn1, warn2 or
 * warn3 switches from the empty sprite to the warning sprite once Scoring.currentWarns reaches 1,
 * 2 or 3. In emergency mode, the alpha of warn3 ramps from 0 to 1 over each second.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarningsControler : MonoBehaviour {
    
	public Sprite warnEmpty;
	public Sprite warn;

	private Image myImage;

	public static float blinkStartTime = 0;
	private float blinkBar;

	public static void init() {
		
	}

	void Start () {
		myImage = GetComponent<Image>();
		myImage.sprite = warnEmpty;
	}

	void Update () {

		if (Scoring.currentWarns > 0) {
			if ( (name == "warn1") && (myImage.sprite == warnEmpty)) {
				myImage.sprite = warn;
				GetComponent<RectTransform>().sizeDelta = new Vector2(68, 66);
			}
			if (Scoring.currentWarns > 1) {
				if ( (name == "warn2") && (myImage.sprite == warnEmpty))  {
					myImage.sprite = warn;
					GetComponent<RectTransform>().sizeDelta = new Vector2(68, 66);
				}
				if ( Scoring.currentWarns >= 3)
					if ( (name == "warn3") && (myImage.sprite == warnEmpty))  {
						myImage.sprite = warn;
						GetComponent<RectTransform>().sizeDelta = new Vector2(68, 66);
					}
			}
		}

		if (MainMenu.isEmergencyMode) {
			// Example: with blinkStartTime at 10, a time of 10.5 gives alpha 0.5. Once blinkBar
			// reaches 1, the shared static start time moves to the current time, so the ramp
			// starts again near 0.
			if (blinkBar >= 1) {
				blinkStartTime = Time.timeSinceLevelLoad;
				blinkBar = Time.timeSinceLevelLoad - blinkStartTime;
			} else
				blinkBar = Time.timeSinceLevelLoad - blinkStartTime;
			Blink ();
		}
	}

	public void Blink() {
		if (name == "warn3")
			myImage.color = new Color (1f, 1f, 1f, blinkBar);
	}
	
	public void ChangeWarningImageToEmpty () {		
		if (name == "warn3")
			myImage.sprite = warnEmpty;
	}

	public void ChangeWarningImageToNotEmpty() {
		if (name == "warn3")
			myImage.sprite = warn;
	}
}
