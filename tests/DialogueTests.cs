/*
 * Drives the dialogue components through the simulated host by loading scenes, pressing keys and
 * clicking. It then checks talk state, the text shown, texture swaps and the quest that a talk
 * hands out. Click presses the left mouse button for one frame and releases it on the next, so
 * every call is one fresh press. The last test builds its own talkers inside Arena and checks the
 * text preparation done on setup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DialogueTests : GameTest
{
	/// <summary>
	/// One frame with Mouse0 held, then one frame with nothing held, so the next Mouse0 frame
	/// registers as a new press.
	/// </summary>
	static void Click ()
	{
		Host.Frame (KeyCode.Mouse0);
		Host.Frame ();
	}

	[Fact]
	public void AnNpcTalksGivesAQuestCountsItsKillsAndTakesItBack ()
	{
		Player.playerName = "Ada";
		Host.Load ("MainGame");
		Host.Frame ();
		Player player = Player.Instance;
		NpcDialogue npc = Find<NpcDialogue> ("Npc1");
		GUIText text = npc.talkTextGUI;
		// Puts the player next to Npc1 so that holding E starts the talk.
		player.transform.position = new Vector3 (2.8f, 0, 0);
		Host.Frames (2, KeyCode.E);
		Host.Frames (10);
		Assert.True (npc.isTalking);
		Assert.False (player.enabled);
		Assert.True (npc.textures[0].enabled);
		// Ten frames in, only three characters are shown, so the line is revealed a little at a
		// time.
		Assert.Equal ("Hel", text.text);
		// A click completes the current line at once; the stored line already carries a line
		// break, even mid-word.
		Click ();
		Assert.Equal ("Hello Ada! My files are infected. A virus slipped in through the network, and now my documen" + System.Environment.NewLine + "ts fall apart one by one.", text.text);
		Click ();
		Click ();
		// The quest line is shown with the second texture, and the first texture is switched off.
		Assert.StartsWith ("Delete 2 corrupted files.", text.text);
		Assert.True (npc.textures[1].enabled && !npc.textures[0].enabled);
		// Clicking past the last line ends the talk, gives control back to the player and clears
		// the text.
		Click ();
		Assert.False (npc.isTalking);
		Assert.True (player.enabled);
		Assert.Equal ("", text.text);

		Assert.Single (player.quests);
		// One more frame lets the accepted quest spawn its two CorruptedFile targets.
		Host.Frame ();
		Enemy[] targets = Enemy.enemies.ToArray ();
		Assert.Equal (2, targets.Length);
		Assert.All (targets, t => Assert.Equal ("CorruptedFile(Clone)", t.name));
		// Zeroing both targets' hit points kills them; three frames later the quest counts 2 and
		// the player has one completed quest.
		targets[0].CurHitPoints = 0;
		targets[1].CurHitPoints = 0;
		Host.Frames (3);
		Assert.Equal (2, player.quests[0].count);
		Assert.True (Logged ("Have killed 2 of this objective."));
		Assert.Equal (1, player.questsCompleted);

		// Talking to the NPC again after completion shows "Quest Complete", and Space ends that
		// talk.
		Host.Frames (2, KeyCode.E);
		Host.Frames (60);
		Assert.Equal ("Quest Complete", text.text);
		Host.Frame (KeyCode.Space);
		Assert.False (npc.isTalking);
	}

	[Fact]
	public void ThePetTalksWithSpaceShowsItsLineAndStopsOnE ()
	{
		Player.playerName = "Ada";
		Player player = Arena (null, true);
		BitPetDialogue pet = Find<BitPetDialogue> ("Dialogue1");
		player.transform.position = new Vector3 (-1.5f, 0, 0);
		Host.Frames (2, KeyCode.Space);
		Assert.True (pet.isTalking);
		Assert.False (player.enabled);
		Click ();
		Assert.Equal ("Hi Ada, I am BIT. I will follow you and bite what attacks you.", pet.talkTextGUI.text);
		Host.Frame (KeyCode.E);
		Host.Frame ();
		Assert.False (pet.isTalking);
		Assert.True (player.enabled);
	}

	[Fact]
	public void DialogueSetupWrapsLongLinesWithTheNameAndStopsWithoutEnoughTextures ()
	{
		Player.playerName = "Ada";
		NpcDialogue wrapped = null, short_ = null;
		Arena (() => {
			wrapped = Levels.Make ("Talker", 30, 30).AddComponent<NpcDialogue> ();
			// PLAYERNAME becomes "Ada" and the line is broken every 92 characters: "Ada " plus 88
			// x is 92, then 92 x, then the remaining 16 (88 + 92 + 16 = 196).
			wrapped.talkLines = new[] { "PLAYERNAME " + new string ('x', 196) };
			wrapped.textures = new[] { Levels.Make ("Box", 0, 0).AddComponent<GUITexture> () };
			short_ = Levels.Make ("Mute", 30, -30).AddComponent<NpcDialogue> ();
			short_.talkLines = new[] { "PLAYERNAME", "two" };
			// Two lines but only one texture slot, so setup logs the error and stops before
			// replacing PLAYERNAME in this talker.
			short_.textures = new GUITexture[1];
		});
		string nl = System.Environment.NewLine;
		Assert.Equal ("Ada " + new string ('x', 88) + nl + new string ('x', 92) + nl + new string ('x', 16), wrapped.talkLines[0]);
		// The wrapped talker carries only an NpcDialogue and is expected to report isQuestable as
		// false.
		Assert.False (wrapped.isQuestable);
		Assert.True (Logged ("[error] The number of textures must be equal to or greater than the number of talking lines."));
		Assert.Equal ("PLAYERNAME", short_.talkLines[0]);
	}
}
