/*
 * Plays a pop-in each time the object is enabled: it snaps to 0.3 scale, then iTween grows it to
 * full size over 0.6 seconds with an overshooting ease and sends Shown to this object.
 */
using UnityEngine;
using System.Collections;

public class ShowEffect : MonoBehaviour {

    void OnEnable() {
        Show();
    }

    //Show clear stars by function
    public void Show() {
        transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        Hashtable ht = new Hashtable();
        ht.Add("scale", new Vector3(1f, 1f, 1f));
        ht.Add("time", 0.6f);
        ht.Add("easeType", iTween.EaseType.easeOutBack);
        ht.Add("oncomplete", "Shown");
        ht.Add("oncompletetarget", gameObject);
        iTween.ScaleTo(gameObject, ht);
    }
}
