using UnityEngine;

public class CameraOperator : MonoBehaviour {
	public Texture2D selectionHighlight = null;
	public static Rect selection = new Rect(0,0,0,0);
	private Vector3 startClick = -Vector3.one;
	public Color selectionColor = new Color(1.0f, 1.0f, 1.0f, 0.5f);

	void Start() {
	}
	
	// Update is called once per frame
	void Update() {
	}

	private void CheckCamera() {

	}

	void OnGUI() {
	}

	/*
	Return modified float for mouse coordinate system, from unity->OnGUI
	*/
	public static float InvertMouseY(float y) {
		// Converts between screen y, which grows upward, and GUI y, which grows downward: with a
		// height of 1080, y 100 becomes 980.
		return Screen.height - y;
	}
}
