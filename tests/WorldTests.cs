/*
 * Checks world-level behaviour in the arena and in MainGame: the quest log while J is held,
 * teleports and their conditions, gateways and timed level changes, point popups and the helper
 * singletons. PressE releases all keys for one frame, presses E, then runs two frames so the
 * result can settle.
 */
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
	[Fact]
	public void JShowsTheQuestLogWhileHeld ()
	{
		Host.Load ("MainGame");
		Host.Frame ();
		Find<KillEnemyQuest> ("Npc1").Acquired ();
		Find<KillEnemyQuest> ("Npc3").Acquired ();
		QuestLog log = Find<QuestLog> ("QuestLog");
		// Holding J shows the log; a click while J is held does not close it. The log lists each
		// acquired quest on its own line, and releasing J clears it.
		Host.Frames (5, KeyCode.J);
		Assert.True (log.isTalking);
		Host.Frame (KeyCode.J, KeyCode.Mouse0);
		Host.Frame (KeyCode.J);
		Assert.Equal ("Delete 2 corrupted files.\nDelete the trojan.\n", log.talkTextGUI.text);
		Host.Frame ();
		Assert.False (log.isTalking);
		Assert.Equal ("", log.talkTextGUI.text);
	}

	static void PressE ()
	{
		// An empty frame first makes E a new press even right after another PressE.
		Host.Frame ();
		Host.Frame (KeyCode.E);
		Host.Frames (2);
	}

	[Fact]
	public void TeleportsMoveThePlayerOnEUnlessAttackedOrShortOfQuests ()
	{
		Player player = Arena (() => {
			Levels.Solid ("Teleport", 3, 0).AddComponent<TeleportScript> ().targetLocation = Levels.Make ("There", 20, 0).transform;
			QuestTeleportScript gate = Levels.Solid ("QuestTeleport", -3, 0).AddComponent<QuestTeleportScript> ();
			gate.targetLocation = Levels.Make ("Beyond", -20, 0).transform;
			gate.requiredNumberOfQuests = 1;
		});
		// On the pad at (3, 0), pressing E moves the player to the target at (20, 0) and plays the
		// location sound.
		player.transform.position = new Vector3 (3, 0, 0);
		PressE ();
		Assert.Equal (new Vector3 (20, 0, 0), player.transform.position);
		Assert.True (Logged ("[sound] locationChangeSound"));

		// Something else on the pad does not take the player along from where it stands.
		Spawn<Trojan> (3, 0);
		player.transform.position = new Vector3 (8, 0, 0);
		PressE ();
		Assert.Equal (new Vector3 (8, 0, 0), player.transform.position);

		// A Trojan with aggro range 1000 attacks from afar, and while the player is under attack
		// the pad refuses.
		Trojan attacker = Spawn<Trojan> (60, 60, 1000f);
		player.transform.position = new Vector3 (3, 0, 0);
		PressE ();
		Assert.Equal (new Vector3 (3, 0, 0), player.transform.position);
		Object.Destroy (attacker.gameObject);

		// The quest gate needs one completed quest: it refuses at 0 and moves the player to (-20,
		// 0) at 1.
		player.transform.position = new Vector3 (-3, 0, 0);
		PressE ();
		Assert.Equal (new Vector3 (-3, 0, 0), player.transform.position);
		player.questsCompleted = 1;
		PressE ();
		Assert.Equal (new Vector3 (-20, 0, 0), player.transform.position);
	}

	[Fact]
	public void AGatewayLeadsToItsLevelAndBeat1MovesOnAfterFiveSeconds ()
	{
		Player player = Arena (() => Levels.Solid ("Gateway", 0, 0, 2f).AddComponent<Gateway> ());
		player.transform.position = new Vector3 (19.5f, 7, 0);
		Host.Frame ();
		// In the arena this spot leads to Scene2, and the load is the last log entry.
		Assert.Equal ("[level] Scene2", Host.Log[Host.Log.Count - 1]);

		Host.Load ("MainGame");
		Host.Frame ();
		Player.Instance.transform.position = new Vector3 (19.5f, 7, 0);
		Host.Frame ();
		// In MainGame the same spot leads to Beat1 instead.
		Assert.True (Logged ("Current Level is: Beat1"));
		Assert.Equal ("[level] Beat1", Host.Log[Host.Log.Count - 1]);
		// No second Scene2 load at 245 frames, one by 255, so those 250 frames span the five
		// seconds; counts of 2 include the arena's earlier load.
		Host.Frames (245);
		Assert.Equal (1, Count ("[level] Scene2"));
		Host.Frames (10);
		Assert.Equal (2, Count ("Current Level is: Scene2"));
		Assert.Equal (2, Count ("[level] Scene2"));
	}

	[Fact]
	public void APointPopupRisesFadesAndGoes ()
	{
		Arena ();
		// The popup shows "3", rises, and after 25 frames has alpha between 0.6 and 0.7. It is
		// destroyed within 85 frames.
		Global.Instance.SpawnPoint (3, new Vector3 (1, 1, 0));
		Host.Frame ();
		GameObject point = GameObject.Find ("Point(Clone)");
		Assert.Equal ("3", point.guiText.text);
		float y = point.transform.position.y;
		Host.Frames (25);
		Assert.True (point.transform.position.y > y);
		Assert.InRange (point.guiText.material.color.a, 0.6f, 0.7f);
		Host.Frames (60);
		Assert.True (point == null);
	}

	[Fact]
	public void HelpersPlayClipsRemoveExplosionsAndReportASecondInstance ()
	{
		Arena ();
		// The sound call is logged right away, and an explosion lasts past 20 frames but is gone
		// by 26.
		SoundEffectsHelper.Instance.MakeHitSound ();
		Assert.Equal ("[sound] hitSound", Host.Log[Host.Log.Count - 1]);
		SpecialEffectsHelper.Instance.Explosion (new Vector3 (2, 2, 0));
		Host.Frames (20);
		Assert.True (GameObject.Find ("Explosion(Clone)") != null);
		Host.Frames (6);
		Assert.True (GameObject.Find ("Explosion(Clone)") == null);

		// Adding a second instance of each helper logs an error naming that helper.
		new GameObject ("Extra").AddComponent<SoundEffectsHelper> ();
		new GameObject ("Extra").AddComponent<SpecialEffectsHelper> ();
		Assert.True (Logged ("[error] Multiple instances of SoundEffectsHelper"));
		Assert.True (Logged ("[error] Multiple instances of SpecialEffectsHelper"));
	}
}
