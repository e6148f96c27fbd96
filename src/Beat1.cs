using UnityEngine;

public class Beat1 : MonoBehaviour {

	public string LevelName;

	private float endTransition;

	// Used for initialization.
	void Start() {
		// we will stay at this screen for 5 seconds.
		endTransition = Time.timeSinceLevelLoad + 5.0f;
	}
	
	// Called once per frame for updates.
	void Update() {
		// timeSinceLevelLoad restarts on every load, so the five seconds are counted from this
		// screen's own load.
		if (Time.timeSinceLevelLoad > endTransition) {

			// The game state is updated before LoadLevel so the new scene sees the level that was
			// entered.
			FirstGameManager.TheGameState.SetCurrentLevel(LevelName);
			FirstGameManager.TheGameState.PrintCurrentLevel();

			// if the 5 second transition has elapsed, then go to the next level.
			Application.LoadLevel(LevelName);
		}
	}
}
