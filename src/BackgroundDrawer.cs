using UnityEngine;

/* Responsible for drawing background image for the Character selection screen.
 * Do not add more than necessary.
 */
public class BackgroundDrawer : MonoBehaviour {

	public Texture2D backgroundTexture;

	protected void OnGUI() {
		// A higher depth draws earlier, so 100 keeps the background under GUI elements at the
		// default depth.
		GUI.depth = 100; // draws behind the other GUI layers
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backgroundTexture);
	}
}
