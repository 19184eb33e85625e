using UnityEngine;

public class ReturnToOriginalPosition : MonoBehaviour
{
    private Vector3 originalPosition;

    // Use this for initialization
    void Start()
    {
        originalPosition = gameObject.transform.localPosition;

    }

    /// <summary>
    /// Unity does not call a method named OnUpdate on its own; this runs only if something invokes
    /// it.
    /// </summary>
    void OnUpdate()
    {
        //this works for disabling gameobject (renderer) but leaves swipe enabled script active
        if (gameObject.activeSelf == false)
        {
            gameObject.transform.localPosition = originalPosition;
        }
    }

    void OnDisable()
    {
        // Restores the local position whenever the object is disabled, so it reappears at its
        // start point.
        gameObject.transform.localPosition = originalPosition;
    }
}
