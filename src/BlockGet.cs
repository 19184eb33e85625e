/*
 * Moves a block toward powerUpGetPosition at 30 units per second while it is left of that point,
 * then destroys it at once. A zero target leaves it in place.
 */
using UnityEngine;

public class BlockGet : MonoBehaviour {
	
	public Vector3 powerUpGetPosition;
	
	// Update is called once per frame
	void Update () {
		if (this != null && powerUpGetPosition != Vector3.zero) {
			if (transform.position.x < powerUpGetPosition.x) {
				float speed = 30f * Time.smoothDeltaTime;
            	transform.position = Vector3.MoveTowards (transform.position , powerUpGetPosition, speed);
			}else{
				DestroyImmediate (gameObject);
			}
		}
	}
}
