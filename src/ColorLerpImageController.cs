using UnityEngine;
using UnityEngine.UI;

public class ColorLerpImageController : MonoBehaviour {

	private float t;
	//The Image to be lerped
    private Image myImage;
	//The overlay will be lerped over this time
	public float timeToLerp = 0.3f;
	//The color the Image will be lerped from
	public Color32 colorFrom = new Color32(0, 0, 30, 0);
	//The color the Image will be lerped to
	public Color32 colorTo = new Color32(0, 0, 30, 204);

    //Find the Image when the GameObject appears
    public void Awake()
    {
        myImage = GetComponent<Image>();
    }

	//Lerp every frame while the Image isn't the right color
    public void Update ()
    {
        // colorTo converts from Color32 to Color for this comparison, so updates stop once the
        // lerp reaches it.
        if (myImage != null && myImage.color != colorTo)
        {
			//Lerp between colorFrom and colorTo by percentage t
			myImage.color = Color.Lerp(colorFrom, colorTo, t);
            //Count up T percentage every second of "timeToLerp"
			if (t < 1)
            {
                // With timeToLerp 0.3 at 60 fps, each frame adds about 0.056, so the fade takes
                // about 18 frames. Color.Lerp clamps t, so passing 1 is harmless.
                t += Time.deltaTime / timeToLerp;
            }
        }
    }

	//Reset the image when disabled, otherwise,
    //reenabling this script would lerp from the non-default position
    public void OnDisable()
    {
        if (myImage != null && myImage.color != colorFrom)
        {
			myImage.color = colorFrom;
            t = 0;
        }
    }
}
