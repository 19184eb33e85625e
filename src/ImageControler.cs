/*
 * On start, a GameObject named Tutorial makes its own Image slightly translucent by setting its
 * alpha to 0.9.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageControler : MonoBehaviour {

	public Image image;

	void Start () {
		if(this.name == "Tutorial") {
			Color tmp = GetComponent<Image>().color;
			tmp.a = 0.9f;
			GetComponent<Image> ().color = tmp;
		}
	}
}
