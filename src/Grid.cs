/*
 * Sets a 9:16 screen size, capped at the device height, when the component wakes. It also offers
 * static tests that sort world positions by fixed y bounds, and sometimes by an x bound.
 */
using UnityEngine;

public class Grid : MonoBehaviour {

	public static int w = 10;
	public static int h = 20;

	public static float aspectRatio;
	public static float SCREEN_WIDTH_BOOST;
	public static float SCREEN_HEIGHT_BOOST;
	public static float SCREEN_WARNING_WIDTH;

	public static float SCREEN_WIDTH = 1440;
	public static float SCREEN_HEIGHT = 2560;

	void Awake () {
		if (SCREEN_HEIGHT > Screen.height) { 
			SCREEN_HEIGHT = Screen.height;		
		}
		// The width follows the capped height at 9:16; for example, a height of 1920 gives a width
		// of 1080.
		SCREEN_WIDTH = (SCREEN_HEIGHT / 16f) * 9f;

		// Integer division truncates first, so a height of 1925 gives 192 * 6 = 1152.
		SCREEN_HEIGHT_BOOST = Screen.height / 10 * 6;
		SCREEN_WIDTH_BOOST = PerfectPixel.ppu;
		SCREEN_WARNING_WIDTH = SCREEN_WIDTH_BOOST * 0.8f;
		Screen.SetResolution ((int)SCREEN_WIDTH, (int)SCREEN_HEIGHT, true);
	}

	public static Vector2 roundVec2(Vector2 v) {
		return new Vector2(Mathf.Round(v.x), Mathf.Round(v.y));
	}

	public static bool insideBorder(Vector2 pos) {
		// The cast truncates toward zero, so y = -5.9 becomes -5 and passes, while y = -6.2
		// becomes -6 and fails.
		return (((int)(pos.y)) >= -5.5f);
	}

	public static bool insideGameArea (Vector2 pos) {
		if (pos.y < 4.5f) {
			return true;
		}
		return false;
	}

	public static bool insideFirstRow (Vector2 pos) {
		if (pos.y > 2.5 && pos.y < 3.5) {
			return true;
		}
		return false;
	}

	//pos entre -4.5 a 5.5
	public static bool insideGameAreaPowers(Vector2 pos) {
		if (pos.y >= -4.5f && pos.y < 5.5f  && pos.x >= 1.7) {
			return true;
		}
		return false;
	}

	//pos entre -4 a 3
	public static bool insideGameArea (Vector3 pos) {
		if (pos.y >= -4f && pos.y < 3f) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// With bothLimits set, the rounded y must lie strictly between both limits; otherwise only the
	/// upper limit applies.
	/// </summary>
	public static bool isGameObjUsable (Group obj, bool bothLimits) {
		Vector2 v = roundVec2 (obj.transform.position);

		if (bothLimits ) {
			if (v.y > Const.LOWER_USABLE_LIMIT && v.y < Const.UPPER_USABLE_LIMIT) {
				return true;
			}
		
		} else {
			if (v.y < Const.UPPER_USABLE_LIMIT) {
				return true;	
			}
		}
		return false;
	}

}
