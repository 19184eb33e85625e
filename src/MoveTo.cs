/*
 * Slides a UI element by its own height with iTween, either downward or upward, and snaps it to
 * the target when the tween completes. With auto-hide on, it waits secondsToShow and then slides
 * back. At the start position it deactivates, which makes OnEnable replay the slide on the next
 * activation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveTo : MonoBehaviour
{
    public float secondsToShow = 2;
    public bool isFallingDown;
    public bool isAutoHide;
    private float height;
    public float seconds;
    private Vector3 startPosition;
    private Vector3 endPosition;

    void Start()
    {
        // The slide distance equals the element's rect height. For example, at y 0 with height
        // 120, falling down targets -120 and rising targets 120.
        height = GetComponent<RectTransform>().rect.height;
        startPosition = transform.localPosition;
        if (isFallingDown)
        {
            endPosition = new Vector3(startPosition.x, startPosition.y - height, startPosition.z);
        }
        else
        {
            endPosition = new Vector3(startPosition.x, startPosition.y + height, startPosition.z);
        }
        Hashtable hash = new Hashtable();
        hash.Add("y", endPosition.y);
        hash.Add("time", seconds);
        hash.Add("easeType", iTween.EaseType.easeInOutExpo);
        // When the tween ends, iTween calls Shown on this GameObject by name.
        hash.Add("oncomplete", "Shown");
        hash.Add("oncompletetarget", gameObject);
        iTween.MoveTo(gameObject, hash);
    }

    void OnEnable() {
		// On the first activation OnEnable runs before Start, while height is still zero, so
		// Start plays the first slide. Later activations replay it here.
		if(height != 0) {
			Hashtable hash = new Hashtable();
			hash.Add("y", endPosition.y);
			hash.Add("time", seconds);
			hash.Add("easeType", iTween.EaseType.easeInOutExpo);
			hash.Add("oncomplete", "Shown");
			hash.Add("oncompletetarget", gameObject);
			iTween.MoveTo(gameObject, hash);
		}
	}

    public void Shown()
    {
        // Snaps to the exact target so the position does not depend on where the tween stopped.
        transform.localPosition = endPosition;
        if (isAutoHide)
        {
            StartCoroutine(WaitandReturn());
        }
    }

    public void Close()
    {
        Hashtable hash = new Hashtable();
        hash.Add("y", startPosition.y);
        hash.Add("time", seconds);
        hash.Add("easeType", iTween.EaseType.easeInOutExpo);
        hash.Add("oncomplete", "Hide");
        hash.Add("oncompletetarget", gameObject);
        iTween.MoveTo(gameObject, hash);
    }

    public void Hide()
    {
        // Resets to the start before deactivating, so the next OnEnable slides from the same
        // origin.
        transform.localPosition = startPosition;
        gameObject.SetActive(false);
    }

    IEnumerator WaitandReturn()
    {
        var activeEndTime = Time.timeSinceLevelLoad + secondsToShow;
        while (Time.timeSinceLevelLoad < activeEndTime)
        {
            yield return 0;
        }
        Close();
    }
}
