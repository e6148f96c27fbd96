using UnityEngine;

//handles character and name input selection. 
public class CharacterSelection : MonoBehaviour {
	
	public GUIStyle	promptStyle;
	public GUIStyle	playerNameTextStyle; 
	private string	enteredText = "Player";
	// Used for initialization.
	void Start() {
	}

	// Called once per frame for updates.
	void Update() {
	}

	void OnGUI() {
		// Sets position of the prompt string and the string input field
		GUI.BeginGroup (new Rect (Screen.width / 2.2f, Screen.height/1.7f , Screen.width, Screen.height), playerNameTextStyle);

		// Assigns name to the 2 Elements In the game area
		GUI.SetNextControlName ("PromptField");
		GUILayout.Label ("Player name: ", promptStyle);
		
		GUI.SetNextControlName ("NameField");
		// Focus is forced onto the name field every GUI pass, so typing always goes to it.
		GUI.FocusControl ("NameField");

		// Return is caught before the TextField is drawn so the key doesn't reach the field.
		if ((Event.current.type == EventType.KeyDown) && (Event.current.keyCode == KeyCode.Return)) 
		{
			Debug.Log("charselect");
			Application.LoadLevel("MainGame");
			FirstGameManager.TheGameState.SetCurrentLevel("MainGame");
			FirstGameManager.TheGameState.PrintCurrentLevel ();
		} else if ((Event.current.type == EventType.KeyUp) && (Event.current.keyCode == KeyCode.Return)) {
			//do nothing
		} else {
			// The name is capped at 12 characters, and stray line breaks are removed.
			enteredText = GUILayout.TextField (enteredText, 12, playerNameTextStyle);
			enteredText = enteredText.Replace("\r", string.Empty);
			enteredText = enteredText.Replace("\n", string.Empty);
		}
		//assign the player name now
		Player.playerName = enteredText;
		GUI.EndGroup ();
	}

}
