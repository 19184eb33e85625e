/*
 * Shows a three-page help screen. OnRight and OnLeft treat whichever page image is active as the
 * current position and step to the neighbouring page. The left arrow is hidden on the first page
 * and the right arrow on the last. Escape or BackToMenu loads build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HowToPlay : MonoBehaviour {

	public Image page1;
	public Image page2;
	public Image page3;
	public Button left;
	public Button right;

	void Start () {
	
	}
	
	public void BackToMenu()
	{
		SceneManager.LoadScene(0);
	}

	/// <summary>
	/// From page 3 neither branch matches, so the call does nothing; the right button is already
	/// hidden there.
	/// </summary>
	public void OnRight() {
		if(page1.gameObject.activeSelf) {
			page1.gameObject.SetActive(false);
			page2.gameObject.SetActive(true);
			left.gameObject.SetActive(true);
			right.gameObject.SetActive(true);
		} else if(page2.gameObject.activeSelf) {
			page2.gameObject.SetActive(false);
			page3.gameObject.SetActive(true);
			right.gameObject.SetActive(false);
			left.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// From page 1 neither branch matches, so stepping left is a no-op there.
	/// </summary>
	public void OnLeft() {
		if(page2.gameObject.activeSelf) {
			page1.gameObject.SetActive(true);
			page2.gameObject.SetActive(false);
			left.gameObject.SetActive(false);
			right.gameObject.SetActive(true);
		} else if(page3.gameObject.activeSelf) {
			page2.gameObject.SetActive(true);
			page3.gameObject.SetActive(false);
			right.gameObject.SetActive(true);
			left.gameObject.SetActive(true);
		}
	}

	public void Update () {
		if (Input.GetKeyDown ("escape")) {
			BackToMenu ();
		}
	}

	void onDestroy() {
		Application.Quit();
	}
}
