/*
 * Sets the attached Text to the localized string whose key is this GameObject's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class TranslateText : MonoBehaviour {
	
	private string StringName;
	
	// Use this for initialization
	void Start () {
		StringName = name;
		GetComponent<Text> ().text = MainMenu.LMan.getString (StringName);
	}
}
