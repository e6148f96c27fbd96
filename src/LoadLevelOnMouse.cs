/*
 * A menu button that plays hover and click sounds and, on release, either quits when LevelName is
 * "Quit" or loads the named level and records it in the game manager.
 */
using UnityEngine;

public class LoadLevelOnMouse : MonoBehaviour
{
	public string LevelName;
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{

	}

	void OnMouseOver()
	{
		
	}
	
	void OnMouseEnter()
	{
		SoundEffectsHelper.Instance.MakeButtonHoverSound ();
	}
	void OnMouseUp()
	{
		Debug.Log(LevelName);
		// "Start" gets its own sound; every other name, "Quit" included, gets the generic click.
		if (LevelName == "Start")
			SoundEffectsHelper.Instance.MakeStartButtonSound ();
		else
			SoundEffectsHelper.Instance.MakeButtonClickSound ();
		
		if(LevelName == "Quit")
		{
			FirstGameManager.TheGameState.Quit();
		}
		else
		{
			// The level name is recorded after the load is requested, in the same call.
			Application.LoadLevel(LevelName);
			FirstGameManager.TheGameState.SetCurrentLevel(LevelName);
			FirstGameManager.TheGameState.PrintCurrentLevel();
		}

	}
}
