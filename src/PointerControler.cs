/*
 * Lets the mouse drag this object. On press it records the offset between the object and the
 * cursor in world space and hides the cursor. While isPressed holds, it moves the object to the
 * cursor plus that offset each frame.
 */
using UnityEngine;

public class PointerControler : MonoBehaviour
{
    public static PointerControler instanceCursor;
		private Vector3 screenPoint;
    private Vector3 offset;

    public bool isPressed;

    public void Awake()
    {
        // Static handle to the most recently awakened instance.
        instanceCursor = this;
    }

    void Start()
    {
        isPressed = false;
        Cursor.visible = true;
    }

    void Update()
    {
		if(Input.GetMouseButtonDown(0) && !isPressed) {
			screenPoint = DrawTexure.gameObjectCamera.WorldToScreenPoint(gameObject.transform.position);
			// The offset keeps the grabbed point under the cursor, so the object does not jump to
			// center on the pointer.
			offset = gameObject.transform.position - DrawTexure.gameObjectCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
            Cursor.visible = false;
            isPressed = true;
		}
		if(isPressed) {
            Cursor.visible = false;
            // Reusing the depth from the press keeps the object in the same plane relative to the
            // camera.
            Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 cursorPosition = DrawTexure.gameObjectCamera.ScreenToWorldPoint(cursorPoint) + offset;
			transform.position = cursorPosition;
		}
    }

}
