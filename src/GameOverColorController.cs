/*
 * Fades the attached UI Image from transparent dark blue to the same color at alpha 204 over
 * fadeDuration seconds, one step per frame, using the Image cached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverColorController : MonoBehaviour
{
    private float t;
    private Image myImage;
    private float fadeDuration = 0.3f;
    private Color32 colorLevel1 = new Color32(0, 0, 30, 0);
    private Color32 colorLevel2 = new Color32(0, 0, 30, 204);

    public void Awake()
    {
        myImage = GetComponent<Image>();
    }

    public void OnEnable()
    {

    }
    private void Update()
    {
       // Color.Lerp clamps t to 1, so the color lands exactly on colorLevel2 and updates stop.
       if(myImage != null && myImage.color != colorLevel2)
        {
            myImage.color = Color.Lerp(colorLevel1, colorLevel2, t);
            if(t < 1)
            {
                // With fadeDuration 0.3, t reaches 1 after 0.3 seconds.
                t += Time.deltaTime / fadeDuration;
            }
            
        }
    }

}
