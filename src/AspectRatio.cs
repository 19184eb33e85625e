/*
 * Sets the main camera's aspect to Grid.SCREEN_WIDTH divided by Grid.SCREEN_HEIGHT, once on Start.
 */
using UnityEngine;

public class AspectRatio : MonoBehaviour {
		
	void Start() {
		Camera.main.aspect = Grid.SCREEN_WIDTH / Grid.SCREEN_HEIGHT;
	}
}
