using UnityEngine;

/// <summary>
/// Pixel-perfect sizing for the main camera. Grid reads ppu to size the boost meter.
/// </summary>
public class PerfectPixel : MonoBehaviour {

	/// <summary>
	/// Screen pixels per world unit of the main camera: the screen height over the orthographic
	/// view's height, e.g. 1920 / (2 × 5) = 192.
	/// </summary>
	public static float ppu {
		get { return Screen.height / (2f * Camera.main.orthographicSize); }
	}
}
