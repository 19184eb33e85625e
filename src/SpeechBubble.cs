/*
 * Draws an IMGUI panel above this object's screen position plus a small white triangle, in edit
 * mode as well as play. LateUpdate caches the object's screen and viewport positions from the main
 * camera, so OnGUI and OnRenderObject both draw from the same cached values.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SpeechBubble : MonoBehaviour {

	public int bubbleWidth = 200;
	public int bubbleHeight = 100;
	public float offsetY = 150;
	private Transform goTransform;
	private Vector3 goScreenPos;
	private Vector3 goViewportPos;
	
	
	public float offsetX;
	private int centerOffsetX;
	private int centerOffsetY;
	public Material mat;
	
	void Awake () {
		goTransform = GetComponent<Transform>();
	}
	
	
	void Start () {
		// The halves are computed once in Start, so later changes to the bubble size do not
		// recentre it.
		centerOffsetX = bubbleWidth/2;
		centerOffsetY = bubbleHeight/2;
	}
	
	
	void LateUpdate () {
		goScreenPos = Camera.main.WorldToScreenPoint(goTransform.position);
		goViewportPos = Camera.main.WorldToViewportPoint(goTransform.position);
	}
	
	void OnGUI(){
		// IMGUI measures y from the top, so the screen y is flipped with Screen.height before the
		// centre and offset are subtracted.
		GUI.BeginGroup(new Rect(goScreenPos.x - centerOffsetX - offsetX, 
		                        Screen.height - goScreenPos.y - centerOffsetY - offsetY, 
		                        bubbleWidth, 
		                        bubbleHeight
		                        
		                        ));
		GUI.Label(new Rect(0, 0, 200, 100), "asdsd");
		GUI.Label(new Rect(10, 25, 190, 50), "You can add any GUI element here, like the button below:");
		if(GUI.Button(new Rect(50, 60, 100, 30), "Back to post...")){
		}
		GUI.EndGroup();
	}
	
	void OnRenderObject () {
		if(!mat){ return; }
		GL.PushMatrix();
		mat.SetPass(0);
		// LoadOrtho makes coordinates run from 0 to 1, matching viewport positions, so pixel
		// offsets are divided by the screen size; bubbleWidth / 3 and / 8 are integer divisions,
		// so 200 gives 66 and 25.
		GL.LoadOrtho();
		
		GL.Begin(GL.TRIANGLES);
		GL.Color(Color.white);
		GL.Vertex3(goViewportPos.x, 
		           goViewportPos.y + offsetY / 3f / Screen.height, 
		           0.1f
		           );
		GL.Vertex3(goViewportPos.x - (bubbleWidth / 3) / (float)Screen.width,
		           goViewportPos.y + offsetY / Screen.height,
		           0.1f
		           );
		GL.Vertex3(goViewportPos.x - (bubbleWidth / 8) / (float)Screen.width,
		           goViewportPos.y + offsetY / Screen.height,
		           0.1f
		           );
		GL.End();
		GL.PopMatrix();
	}
}
