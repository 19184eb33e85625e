/*
 * Toggles the sound button's sprite and the stored sound setting. Start shows the stored state and
 * mutes the audio controller when sound is off, and swapButtons treats the current sprite as the
 * current state.
 */
using UnityEngine;

public class ButtonControler : MonoBehaviour {
	public Sprite mute;
	public Sprite unMute;

	private UnityEngine.UI.Image myImage;

	void Start () {
		myImage = GetComponent<UnityEngine.UI.Image> ();
		if(UserPrefs.getSound ()){
			myImage.sprite = unMute;
		}else{
			myImage.sprite = mute;
			DrawTexure.instanceDrawTexure.audioCtrl.mute();
		}
	}
	
	public void swapButtons(){
		if(myImage.sprite == mute){
			myImage.sprite = unMute;
			UserPrefs.soundOn();
		}else{
			myImage.sprite = mute;
			UserPrefs.soundOff();
		}
	}
}
