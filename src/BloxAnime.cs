/*
 * Gives each block a random size that also scales its constant force and trail width, then
 * destroys the block once it has started moving and slowed down again.
 */
using UnityEngine;
 
public class BloxAnime : MonoBehaviour {
	public int randomScaleFrom;
	public int randomScaleTo;
	
	private float speed;
	private bool isMoving = false;
	private Rigidbody2D myRigidbody2D;
	private ConstantForce2D myConstantForce2D;
	private TrailRenderer myTrailRenderer;
	private Transform myTransform;
	
	void Awake () {
		myRigidbody2D = GetComponent<Rigidbody2D> ();
		myConstantForce2D = GetComponent<ConstantForce2D> ();
		myTransform = GetComponent<Transform> ();
		myTrailRenderer = GetComponent<TrailRenderer> ();
	}

	void Start() {
		// The int overload of Random.Range excludes randomScaleTo, so 10 to 20 gives 10 to 19. A
		// size of 10 gives a force of about (5.78, -10).
		int bloxSize = Random.Range (randomScaleFrom, randomScaleTo);
		myTransform.localScale = new Vector3 (bloxSize, bloxSize, myTransform.localScale.z);
		myConstantForce2D.force = new Vector2(bloxSize /1.73F, -bloxSize);
		myTrailRenderer.widthMultiplier = myTrailRenderer.widthMultiplier * bloxSize/ 100;
	}
	
	void FixedUpdate() {
		speed = myRigidbody2D.velocity.magnitude;
		// Because isMoving only turns true above speed 1.5, a block that starts at rest is not
		// destroyed straight away.
		if (isMoving && speed < 0.5f) {
			Destroy(gameObject);
		}
		if (!isMoving && speed > 1.5f) {
			isMoving = true;
		}
	}
}
