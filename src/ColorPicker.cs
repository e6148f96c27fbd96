using UnityEngine;

public class ColorPicker : MonoBehaviour {
	public Texture2D colorPicker;
	public GameObject player;
	public int ImageWidth = 100;
	public int ImageHeight = 100;
	
	public Rect colorPanelRect = new Rect(10, 400, 200, 200);
	
	void OnGUI () {
		// Draw color wheel
		GUI.DrawTexture (colorPanelRect, colorPicker);
		
		// Check if mouse clicked color wheel
		if (GUI.RepeatButton (colorPanelRect, colorPicker)) {
			
			// Get mouse position and convert to color in color wheel
			Vector2 touchPosition = Event.current.mousePosition;
			// Click position relative to the panel, in panel pixels.
			float newX = touchPosition.x - colorPanelRect.x;
			float newY = touchPosition.y - colorPanelRect.y;
			int setX = (int)(newX * ((float)colorPicker.width / colorPanelRect.width));
			// GUI y grows downward but texture y grows upward, so y is flipped. With a 200-pixel
			// panel and a 100-pixel texture, a click at newY 50 reads row 75.
			int setY = (int)((colorPanelRect.height - newY) 
			                 * ((float)colorPicker.height / colorPanelRect.height));
			Color color = colorPicker.GetPixel(setX, setY);
			
			// Set player color to selected color
			Player.playerColor = color;
			player.GetComponent<SpriteRenderer> ().color = color;
			// Requires an object named "MeleeWeapon" in the scene.
			GameObject.Find ("MeleeWeapon").GetComponent<SpriteRenderer> ().color = color;
		}
	}
}
