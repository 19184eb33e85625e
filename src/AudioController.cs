/*
 * Plays the game's sound effects through one AudioSource on the same object. Start reads the
 * stored sound setting into the static playSound flag and mutes or unmutes the source to match.
 * Every play method then returns without sound while playSound is false. Most effects go through
 * PlayOneShot, so they can overlap; the emergency sound instead replaces the source's clip and
 * loops.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
		
	private AudioSource audioSource;
	public AudioClip warningSound;
	public AudioClip tapSound;
	public AudioClip tapPowerSound;
	public AudioClip leveUpSound;
	public AudioClip censorSound;
	public AudioClip emergencySound;
	public AudioClip achievementSound;
	public AudioClip multiplayerSound;
	public AudioClip getSound;
	public AudioClip bombSound;
	public AudioClip lockSound;
	public AudioClip slowSound;
	public AudioClip paintSound;
	public AudioClip boostSound;
	public AudioClip overClockSound;
	public AudioClip gameOverSound;
	public AudioClip swipeSound;
	public AudioClip newRecordSound;

	/// <summary>
	/// Shared by all instances and checked on every play call. It starts false and Start sets it
	/// from UserPrefs, so play calls made before any Start do nothing.
	/// </summary>
	public static bool playSound = false;
	// Use this for initialization
	public void Start () {
		// audioSource is assigned only here, so mute, unmute, stopSound and pauseSound need Start
		// to have run first.
		audioSource = GetComponent<AudioSource> ();
		playSound = UserPrefs.getSound ();
		if (playSound) {
			unmute ();
		} else {
			mute ();
		}
	}

	public void playWarningSound () {
		if (playSound) {
			// 0.7 is PlayOneShot's volume scale, so the warning plays at 70 percent of the source
			// volume; playLockSound passes 2 as its scale instead.
			audioSource.PlayOneShot (warningSound, 0.7F);
		} 
	}

	public void playTapSound () {
		if (playSound) {
			audioSource.PlayOneShot (tapSound);
		} 
	}

	public void playTapPowerSound() {
		if (playSound) {
			audioSource.PlayOneShot (tapPowerSound);
		} 
	}

	public void playLevelUpSound() {
		if (playSound) {
			audioSource.PlayOneShot (leveUpSound);
		} 
	}

	public void playCensorSound() {
		if (playSound) {
			audioSource.PlayOneShot (censorSound);
		} 
	}

	public void playEmergencySound () {
		if (playSound) {
			// Setting clip and loop makes this the source's own looping clip rather than a
			// one-shot, so it keeps playing until stopSound or pauseSound is called.
			audioSource.clip = emergencySound;
			audioSource.loop = true;
			audioSource.Play ();	
		}
	}

	public void playAchievementSound () {
		if (playSound) {
			audioSource.PlayOneShot (achievementSound);	
		}			
	}

	public void playMultiplayerSound() {
		if (playSound) {
			audioSource.PlayOneShot (multiplayerSound);	
		}
	}	

	public void playGetSound () {
		if (playSound) {
			audioSource.PlayOneShot (getSound);	
		}
	}
		
	public void playBombSound () {
		if (playSound) {
			audioSource.PlayOneShot (bombSound);
		}
	}
		
	public void playLockSound () {
		if (playSound) {
			audioSource.PlayOneShot (lockSound, 2F);
		}
	}
		
	public void playSlowSound () {
		if (playSound) {
			audioSource.PlayOneShot (slowSound);
		}
	}
		
	public void playPaintSound () {
		if (playSound) {
			audioSource.PlayOneShot (paintSound);
		}
	}
		
	public void playBoostSound () {
		if (playSound) {
			audioSource.PlayOneShot (boostSound);
		}
	}
		
	public void playOverClockSound () {
		if (playSound) {
			audioSource.PlayOneShot (overClockSound);
		}
	}
	
	public void playGameOverSound () {
		if (playSound) {
			audioSource.PlayOneShot (gameOverSound);
		}
	}

	public void playNewRecordSound () {
		if (playSound) {
			audioSource.PlayOneShot (newRecordSound);
		}
	}
	
	public void playSwipeSound () {
		if (playSound) {
			audioSource.PlayOneShot (swipeSound);
		}
	}


	public void mute () {
		audioSource.mute = true;
	}

	public void unmute () {
		audioSource.mute = false;
	}

	public void stopSound () {
		audioSource.Stop ();
	}

	public void pauseSound () {
		audioSource.Pause ();
	}
}
