/*
 * Drives HUD text labels from shared game state and picks what to do by the GameObject's name, so
 * one component type serves many labels. Start copies each label's best-fit font size into
 * fontSize and writes starting values. FixedUpdate keeps score, level, remaining blue count,
 * multiplier, bottom message, sprite color and countdown text matched to static fields on Scoring
 * and MainMenu. The Welcome label fades in first and then sets a static flag that lets the Goals
 * label fade in after it. A name that no branch matches makes both methods do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageControler : MonoBehaviour {
	public Text message;
	/// <summary>
	/// Static, so one value is shared by every instance: the Welcome instance sets it and the Goals
	/// instance reads it.
	/// </summary>
	public static bool isWelcomeFinished = false;
	// Use this for initialization
	void Start () {
		// Each branch ends in return, so only the first matching name runs. The Time branch also
		// requires against-the-clock mode.
		if(this.name.Equals("MultiPlier"))
		{
			GetComponent<Text>().fontSize = GetComponent<Text>().cachedTextGenerator.fontSizeUsedForBestFit;
			// While the multiplier equals 4 the label is not rewritten, so it keeps whatever text
			// it showed before.
			if(!message.text.Equals("×" + Scoring.boostMeterMultiplier) && Scoring.boostMeterMultiplier != 4) {

					message.text = "×" + Scoring.boostMeterMultiplier;
			}
			return;
		} else if(this.name.Equals("Message_Down")) {
			if(!message.text.Equals(MainMenu.message_down)) {
				message.text = MainMenu.message_down;
			}
			return;
		} else if(this.name.Equals("ScoreText")) {
			GetComponent<Text>().fontSize = GetComponent<Text>().cachedTextGenerator.fontSizeUsedForBestFit;
			return;
		} else if(this.name.Equals("LevelText")) {
			GetComponent<Text>().fontSize = GetComponent<Text>().cachedTextGenerator.fontSizeUsedForBestFit;
			return;
		} else if(this.name.Equals("Score")) {
			GetComponent<Text>().fontSize = GetComponent<Text>().cachedTextGenerator.fontSizeUsedForBestFit;
			if(!message.text.Equals(Scoring.score.ToString("N0", MainMenu.currentCultureInfo))) {	
					message.text = Scoring.score.ToString("N0", MainMenu.currentCultureInfo);
			}
			return;
		} else if(this.name.Equals("Blue")) {
			GetComponent<Text>().fontSize = GetComponent<Text>().cachedTextGenerator.fontSizeUsedForBestFit;
			return;
		} else if(this.name.Equals("BlueBloxText")) {
			GetComponent<Text>().fontSize = GetComponent<Text>().cachedTextGenerator.fontSizeUsedForBestFit;
			// Remaining count is level times 50 minus count. For example, level 3 with count 120
			// shows 30.
			if(!message.text.Equals((Scoring.level * 50 - Scoring.count).ToString())) {	
					message.text = (Scoring.level * 50 - Scoring.count).ToString();
			}
			return;
		} else if(this.name.Equals("Level")) {
			GetComponent<Text>().fontSize = GetComponent<Text>().cachedTextGenerator.fontSizeUsedForBestFit;
			if(!message.text.Equals(Scoring.level.ToString())) {	
					message.text = Scoring.level.ToString();
			}
			return;
		} else if(this.name.Equals("Welcome")) {
			GetComponent<Text>().fontSize = GetComponent<Text>().cachedTextGenerator.fontSizeUsedForBestFit;
			// Alpha starts at zero here so that FixedUpdate can raise it step by step from
			// invisible.
			Color tmp = GetComponent<Text>().color;
			tmp.a = 0f;
			GetComponent<Text>().color = tmp;
			return;
		} else if(this.name.Equals("Goals")) {
			GetComponent<Text>().fontSize = GetComponent<Text>().cachedTextGenerator.fontSizeUsedForBestFit;
			Color tmp = GetComponent<Text>().color;
			tmp.a = 0f;
			GetComponent<Text>().color = tmp;
			return;
		} else if(this.name.Equals("Time") && MainMenu.isAgainstTheClockMode) {
			GetComponent<Text>().fontSize = GetComponent<Text>().cachedTextGenerator.fontSizeUsedForBestFit;
			// Formats two integer digits and two decimals, with the decimal part inside a
			// rich-text color tag. A time of zero or less shows the fixed string of zeros instead.
			message.text = MainMenu.timeAgainstTheClock > 0f ? MainMenu.timeAgainstTheClock.ToString("00" + "<color='#FFFFFF45'>" + ".00" + "</color>") : "00" + "<color='#FFFFFF45'>" + ".00" + "</color>";
			return;
		}
	}

	void FixedUpdate () {
		if(this.name.Equals("Time") && MainMenu.isAgainstTheClockMode)
		{
			// Times in (5, 10] use one color tag and times below 5 use another. Anything else,
			// including exactly 5 and values above 10, uses the default format. For example, 7.5
			// takes the first band and shows digits 07 and 50.
			if(MainMenu.timeAgainstTheClock <= 10f && MainMenu.timeAgainstTheClock > 5f) {
				message.text = MainMenu.timeAgainstTheClock > 0f ? MainMenu.timeAgainstTheClock.ToString("<color='#ff9600ff'>00.00</color>") : "00" + "<color='#FFFFFF45'>" + ".00" + "</color>";
			} else if(MainMenu.timeAgainstTheClock < 5f) {
				message.text = MainMenu.timeAgainstTheClock > 0f ? MainMenu.timeAgainstTheClock.ToString("<color='#f53759ff'>00.00</color>") : "00" + "<color='#FFFFFF45'>" + ".00" + "</color>";
			} else {
				message.text = MainMenu.timeAgainstTheClock > 0f ? MainMenu.timeAgainstTheClock.ToString("00" + "<color='#FFFFFF45'>" + ".00" + "</color>") : "00" + "<color='#FFFFFF45'>" + ".00" + "</color>";
			}
			
			return;
		} else if(this.name.Equals("Score")) {
			if(!message.text.Equals(Scoring.score.ToString("N0", MainMenu.currentCultureInfo))) {	
					message.text = Scoring.score.ToString("N0", MainMenu.currentCultureInfo);
			}
			return;
		} else if (this.name.Equals("BlueBloxText")) {
			if(!message.text.Equals((Scoring.level * 50 - Scoring.count).ToString())) {	
					message.text = (Scoring.level * 50 - Scoring.count).ToString();
			}
			return;
		} else if(this.name.Equals("Level")) {
			if(!message.text.Equals(Scoring.level.ToString())) {	
					message.text = Scoring.level.ToString();
			}
			return;
		} else if(this.name.Equals("MultiPlier")) {
			if(!message.text.Equals("×" + Scoring.boostMeterMultiplier) && Scoring.boostMeterMultiplier != 4) {

					message.text = "×" + Scoring.boostMeterMultiplier;
			}
			return;
		} else if(this.name.Equals("Message_Down")) {
			if(!message.text.Equals(MainMenu.message_down)) {
				message.text = MainMenu.message_down;
			}
			return;
		} else if(this.name.Equals("ColorText")) {
			if(!message.text.Equals(GetComponentInParent<SpriteRenderer>().color.ToString())) {
				message.text = GetComponentInParent<SpriteRenderer>().color.ToString();
			}
			return;
		} else if(this.name.Equals("Welcome")) {
			// Adds 0.005 alpha per fixed step until alpha passes 1, which takes roughly 200 steps
			// from zero. On the following step the flag is set.
			if(GetComponent<Text>().color.a <= 1f) {
				Color tmp = GetComponent<Text>().color;
				tmp.a += 0.005f;
				GetComponent<Text>().color = tmp;
			} else {
				isWelcomeFinished = true;
			}
			return;
		} else if(this.name.Equals("Goals")) {
			// Goals stays invisible until Welcome has finished, then fades in at the same rate.
			if(isWelcomeFinished) {
				if(GetComponent<Text>().color.a <= 1f) {
					Color tmp = GetComponent<Text>().color;
					tmp.a += 0.005f;
					GetComponent<Text>().color = tmp;
				}
			}
			return;
		}
	}
}
