/*
 * Drives the Start scene's name field and colour wheel through typed characters, key presses and
 * mouse positions, and checks what ends up in Player's static name and colour. Type feeds one
 * character per frame. The colour test then builds an arena to show that the chosen colour reaches
 * a new player.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	static void Type (string text)
	{
		// Each character is followed by a frame, so the field receives exactly one character per
		// update.
		foreach (char c in text) {
			Host.Type (c);
			Host.Frame ();
		}
	}

	[Fact]
	public void ATypedNameBecomesThePlayersNameAndReturnStartsTheGame ()
	{
		Host.Load ("Start");
		Host.Frame ();
		// Six Backspace presses, each released on the next frame, clear the six characters of the
		// default name "Player".
		for (int i = 0; i < 6; i++) {
			Host.Frame (KeyCode.Backspace);
			Host.Frame ();
		}
		Type ("Ada");
		Assert.Equal ("Ada", Player.playerName);
		Host.Frame (KeyCode.Return);
		Assert.Equal ("[level] MainGame", Host.Log[Host.Log.Count - 1]);
		Assert.True (Logged ("Current Level is: MainGame"));
	}

	[Fact]
	public void TheNameFieldKeepsTwelveCharactersAndNoLineBreaks ()
	{
		Host.Load ("Start");
		Host.Frame ();
		// The line break is dropped, and of "Player" plus 16 letters only the first 12 characters
		// are kept: "Playerabcdef".
		Type ("\r\n");
		Type ("abcdefghijklmnop");
		Assert.Equal ("Playerabcdef", Player.playerName);
	}

	[Fact]
	public void AHeldClickOnTheWheelPicksItsColourForTheGame ()
	{
		Host.Load ("Start");
		Host.Frame ();
		// Held over (160, 300) for two frames the wheel gives yellow; one frame over (60, 300)
		// gives blue. The Player and MeleeWeapon sprites in the scene are tinted to match.
		Host.Mouse = new Vector3 (160, 300, 0);
		Host.Frames (2, KeyCode.Mouse0);
		Assert.Equal (new Color (1, 1, 0), Player.playerColor);
		Host.Mouse = new Vector3 (60, 300, 0);
		Host.Frame (KeyCode.Mouse0);
		Assert.Equal (Color.blue, Player.playerColor);
		Assert.Equal (Color.blue, Find<SpriteRenderer> ("Player").color);
		Assert.Equal (Color.blue, Find<SpriteRenderer> ("MeleeWeapon").color);

		// The colour is kept in Player's static field, so a player built in a new level is blue as
		// well.
		Player player = Arena ();
		Assert.Equal (Color.blue, player.GetComponent<SpriteRenderer> ().color);
		Assert.Equal (Color.blue, player.GetComponentInChildren<MeleeAttack> ().GetComponent<SpriteRenderer> ().color);
	}
}
