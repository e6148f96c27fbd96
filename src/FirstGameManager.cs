using UnityEngine;

/// <summary>
/// Sits in MenuLevel and hands every level the one GlobalGameManager.
/// </summary>
public class FirstGameManager : MonoBehaviour {

	private static GlobalGameManager theGameState;

	// Made on first need, on its own object that outlives level loads.
	public static GlobalGameManager TheGameState {
		get {
			if (theGameState == null) {
				GameObject holder = new GameObject ("GlobalGameManager");
				theGameState = holder.AddComponent<GlobalGameManager> ();
				DontDestroyOnLoad (holder);
			}
			return theGameState;
		}
	}

	void Start () {
		TheGameState.PrintCurrentLevel ();
	}
}
