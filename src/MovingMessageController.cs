/*
 * Shows a physics-driven message that a ConstantForce2D pushes one way and then back. Update
 * tracks direction from speed and the sign of the force. Once the message settles while moving
 * forward, a coroutine waits and then reverses the force. Once it settles on the way back, the
 * force is restored and this GameObject is deactivated.
 */
using UnityEngine;
using System.Collections;

public class MovingMessageController : MonoBehaviour {
	public float timeToShow;
	private float speed;
	private Rigidbody2D myRigidbody2D;
	private ConstantForce2D myConstantForce2D;
	public GameObject movingMessage;
	public float yForce;
	private bool forward;
	public bool hide = false;
	public bool isAutoHide = true;

	void Awake() {
		myRigidbody2D = movingMessage.GetComponent<Rigidbody2D>();
		myConstantForce2D = movingMessage.GetComponent<ConstantForce2D>();
	}
	
	void Update() {
		speed = myRigidbody2D.velocity.magnitude;
		// Below 0.5 speed with an upward force, the message has arrived. Above 1.5, the force sign
		// sets whether it is moving forward.
		if(speed < 0.5f && forward) {
			if(myConstantForce2D.force.y > 0f) {
				StartCoroutine(WaitandReturn());
			}
		}
		if(speed > 1.5f) {
			if(myConstantForce2D.force.y < 0f && forward) {
				forward = false;
			}
		}
		if(speed > 1.5f) {
			if(myConstantForce2D.force.y > 0f && !forward) {
				forward = true;
			}
		}
		if(speed < 0.5f && !forward) {
			if(myConstantForce2D.force.y < 0f) {
				myConstantForce2D.force = new Vector2(0f, yForce);
				gameObject.SetActive(false);
				if(!isAutoHide) {
					hide = false;
				}
			}
		}
	}

    IEnumerator WaitandReturn()
    {
        var activeEndTime = Time.timeSinceLevelLoad + timeToShow;
        // && binds before ||. With auto-hide off it waits until hide becomes true, and with
        // auto-hide on it waits timeToShow seconds.
        while (!hide && !isAutoHide || (isAutoHide && Time.timeSinceLevelLoad < activeEndTime))
        {
            yield return 0;
        }
        myConstantForce2D.force = new Vector2(0f, -yForce);
    }
}
