/*
 * Keeps the name of the current level across scene loads and can log it or quit the application.
 */
using UnityEngine;

public class GlobalGameManager : MonoBehaviour
{

	private string mCurrentLevel = "MenuLevel";


	void Start ()
	{
		// Passing this to DontDestroyOnLoad keeps the object, and so mCurrentLevel, alive when a
		// new level loads.
		DontDestroyOnLoad (this);
	}



	public void SetCurrentLevel (string level)
	{
		mCurrentLevel = level;
	}

	public void PrintCurrentLevel ()
	{
		Debug.Log ("Current Level is: " + mCurrentLevel);
	}

	public void Quit()
	{
		Application.Quit ();
	}
}
