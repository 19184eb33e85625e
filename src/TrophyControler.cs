/*
 * Shows the trophy sprite only while MainMenu.showTrophy is true, hiding it at start and checking
 * the flag every frame.
 */
using UnityEngine;

public class TrophyControler : MonoBehaviour {

	private SpriteRenderer mySpriteRenderer;

	public void Awake() {
		mySpriteRenderer = GetComponent<SpriteRenderer>();
	}

	// Use this for initialization
	void Start () {
		mySpriteRenderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (MainMenu.showTrophy && mySpriteRenderer.enabled == false) {
			mySpriteRenderer.enabled = true;
		}

		if (MainMenu.showTrophy == false && mySpriteRenderer.enabled == true) {
			mySpriteRenderer.enabled = false;
		}
	}
}
