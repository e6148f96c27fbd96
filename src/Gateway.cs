using UnityEngine;

public class Gateway : MonoBehaviour
{
	public string LevelName = "Scene2";
	public GameObject transition;
	// Use this for initialization
	void Start()
	{
		// This fixed position overrides wherever the gateway was placed in the scene.
		Vector3 newPosition = new Vector3 (20f, 7f, 0f);
		transform.position = newPosition;
	}
	// Update is called once per frame
	void Update()
	{

	}

	//triggers the load for next level on collision with player
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.name == "Player") {
			// The level is recorded in the shared game state before the scene is loaded.
			FirstGameManager.TheGameState.SetCurrentLevel (LevelName); 
			FirstGameManager.TheGameState.PrintCurrentLevel ();
			Application.LoadLevel (LevelName);          
		}
	}
}
