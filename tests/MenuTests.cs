/*
 * Checks that exactly one GlobalGameManager survives level loads and that the menu buttons play
 * sounds, load levels, record the level and quit. GameStates counts the host objects carrying a
 * GlobalGameManager.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static int GameStates ()
	{
		return Host.Objects.Count (go => go.GetComponent<GlobalGameManager> () != null);
	}

	[Fact]
	public void OneGameStateSurvivesLevelLoadsAndRecordsEachLevel ()
	{
		Host.Load ("MenuLevel");
		// A second FirstGameManager in the menu must not create a second game state.
		new GameObject ("Second").AddComponent<FirstGameManager> ();
		Host.Frames (2);
		GlobalGameManager state = FirstGameManager.TheGameState;
		Assert.Equal (1, GameStates ());
		Assert.True (Logged ("Current Level is: MenuLevel"));

		// The level is recorded by hand and then loaded; the same state object must survive the
		// load.
		state.SetCurrentLevel ("Win");
		Application.LoadLevel ("Win");
		Host.Frame ();
		Assert.True (FirstGameManager.TheGameState == state);
		Assert.Equal (1, GameStates ());
		state.PrintCurrentLevel ();
		Assert.Equal ("Current Level is: Win", Host.Log.Last ());
	}

	[Fact]
	public void MenuButtonsSoundLoadRecordAndQuit ()
	{
		Host.Load ("MenuLevel");
		Host.Frame ();
		// The mouse rests over the start button for a hover sound, then a press and a release load
		// Start.
		Point (0, 1);
		Host.Frame ();
		Assert.True (Logged ("[sound] buttonHoverSound"));
		Host.Frame (KeyCode.Mouse0);
		Host.Frame ();
		Assert.True (Logged ("[sound] startSound"));
		Assert.Equal ("[level] Start", Host.Log.Last ());
		Assert.True (Logged ("Current Level is: Start"));

		Host.Load ("Win");
		Host.Frame ();
		Point (0, 0);
		// In Win the button at the centre quits; the press comes first and the release on the next
		// frame.
		Host.Frames (1, KeyCode.Mouse0);
		Host.Frame ();
		Assert.True (Logged ("[sound] buttonClickSound"));
		Assert.True (Host.HasQuit);
	}
}
