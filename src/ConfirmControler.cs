/*
 * Shows a restart or exit confirmation dialog when static MainMenu flags request one, polling them
 * each frame in Update, and handles the answers. Showing a dialog dims pauseBackground and hides
 * buttonConfirm, while init clears both flags and restores that view. Restart-yes resets timeScale
 * and sets MainMenu.isGameRestarted before deactivating this object; exit-yes loads scene index 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ConfirmControler : MonoBehaviour {

	public Image confirmRestart;
	public Image confirmExit;
	public Image pauseBackground;
	public Button buttonConfirm;

	void Update () {
		// Runs init only while buttonConfirm is hidden, so a reset after the flags are cleared
		// elsewhere happens once rather than every frame.
		if((!MainMenu.doShowConfirmRestartDialog && !MainMenu.doShowConfirmMenuDialog) && !buttonConfirm.gameObject.activeSelf){
				init();
		}
		if (MainMenu.doShowConfirmRestartDialog && !confirmRestart.gameObject.activeSelf) {
			pauseBackground.color = new Color (1, 1, 1, 0.35f);
			buttonConfirm.gameObject.SetActive(false);
			confirmRestart.gameObject.SetActive (true);
		}
		if (MainMenu.doShowConfirmMenuDialog && !confirmExit.gameObject.activeSelf) {
			pauseBackground.color = new Color (1, 1, 1, 0.35f);
			buttonConfirm.gameObject.SetActive(false);
			confirmExit.gameObject.SetActive (true);
		}
	}

	public void restartNo(){
		init ();
	}

	public void restartYes(){
		MainMenu.enableTap = false;
		Time.timeScale=1;
		init ();
		MainMenu.isGameRestarted = true;
		this.gameObject.SetActive (false);
	}

	public void exitNo(){
		init ();
	}

	public void exitYes(){
		init ();
		SceneManager.LoadScene (0);
	}

	public void init(){
		MainMenu.doShowConfirmMenuDialog = false;
		MainMenu.doShowConfirmRestartDialog = false;
		pauseBackground.color = new Color (1, 1, 1, 1f);
		buttonConfirm.gameObject.SetActive(true);
		confirmRestart.gameObject.SetActive (false);
		confirmExit.gameObject.SetActive (false);
	}
}
