/*
 * Draws the boost bar each frame from MainMenu.GetBarDisplay(). It sets that value as the bar
 * material's "_Cutoff", and it resizes, moves and recolours the boostEmpty overlay to cover the
 * remaining share of the bar, taking the colour from boostImage. When overclock is active, the
 * value is forced to 0, which fully covers the bar, and the scoring multiplier is set to 4.
 */
using UnityEngine;
 
public class BoostMeter : MonoBehaviour {
	public GameObject boost;
	public GameObject boostEmpty;
	
	Color[] pixels;
	Color color;
	int width;
	int height;

	private UnityEngine.UI.Image myImage;
	private UnityEngine.UI.Image myImageEmpty;
	private Transform myTransform;
	private Transform myTransformEmpty;

	public Texture2D boostImage;

	public void Awake () {
		myImage = boost.GetComponent<UnityEngine.UI.Image> ();
		myTransform = boost.GetComponent<Transform> ();
		myImageEmpty = boostEmpty.GetComponent<UnityEngine.UI.Image> ();
		myTransformEmpty = boostEmpty.GetComponent<Transform> ();
	}

	public void Start() {
		// GetPixels needs boostImage to be readable. The index math in Update uses the sprite
		// texture's width and height, so both textures must have the same dimensions.
		pixels = boostImage.GetPixels ();
		width = myImage.sprite.texture.width;
		height = myImage.sprite.texture.height;
	}

	void Update () {
		if (MainMenu.isOverclockActive) {
			Scoring.boostMeterMultiplier = 4;
		}
		if(MainMenu.isOverclockActive || 1f - MainMenu.GetBarDisplay() >= 1f ){
			if(MainMenu.isOverclockActive && MainMenu.GetBarDisplay() != 0)
			{
				MainMenu.SetBarDisplay(0f);
			}
			// GetPixels returns rows from the bottom up, so this index is the middle of the top
			// row.
			color = pixels[height * width - width / 2];
			myImageEmpty.color = color;
			myTransformEmpty.localScale = new Vector3(myTransformEmpty.localScale.x, 
			                                               myTransform.localScale.y, 
			                                               myTransformEmpty.localScale.z);
			myTransformEmpty.localPosition = new Vector3(myTransformEmpty.localPosition.x, 
			                                                  myTransform.localPosition.y, 
			                                                  myTransformEmpty.localPosition.z);
			
		}else if(1f - MainMenu.GetBarDisplay() <= 0f){
			color = pixels[width / 2];
			myImageEmpty.color = color;
			myTransformEmpty.localScale = new Vector3(myTransformEmpty.localScale.x, 
			                                               myTransform.localScale.y * (1f - MainMenu.GetBarDisplay()), 
			                                               myTransformEmpty.localScale.z);
			myTransformEmpty.localPosition = new Vector3(myTransformEmpty.localPosition.x, 
			                                                  Mathf.Round ((myTransform.localScale.y - myTransformEmpty.localScale.y)/-0.001f), 
			                                                  myTransformEmpty.localPosition.z);
			
		}else{
			// Takes the first pixel of row height * (1 - bar value). With height 100, width 10 and
			// a value of 0.3, the index is 700, the start of row 70.
			color = pixels[(int)(height * (1f - MainMenu.GetBarDisplay()) * width)];
			myImageEmpty.color = color;
			myTransformEmpty.localScale = new Vector3(myTransformEmpty.localScale.x, 
			                                               myTransform.localScale.y * (1f - MainMenu.GetBarDisplay()), 
			                                               myTransformEmpty.localScale.z);
			myTransformEmpty.localPosition = new Vector3(myTransformEmpty.localPosition.x, 
			                                                  Mathf.Round ((myTransform.localScale.y - myTransformEmpty.localScale.y)/-0.001f), 
			                                                  myTransformEmpty.localPosition.z);
		}
		myImage.material.SetFloat ("_Cutoff", MainMenu.GetBarDisplay ());
	}
}
