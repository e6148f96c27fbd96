/*
 * Drives the player with keys and mouse positions in an arena and checks movement, aiming, melee
 * and ranged attacks, shielding, the talk interplay with attacking, and quest completion. Point
 * turns a world position into the mouse position, so mouse tests can be written in world units.
 * EnemyShot builds an enemy projectile aimed at the origin, where Arena puts the player.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	[Fact]
	public void MovesWithTheKeysAndAimsAtTheMouseQuarter ()
	{
		Player player = Arena ();
		// 25 frames on each axis move 2 units, 0.08 per frame.
		Host.Frames (25, KeyCode.D);
		Host.Frames (25, KeyCode.UpArrow);
		Assert.Equal (2f, player.transform.position.x, 3);
		Assert.Equal (2f, player.transform.position.y, 3);

		// Aim depends on the mouse relative to the player at (2, 2): to the right, above and below
		// it reports right, up and down. To the left it reports kNone, yet the weapon still turns
		// to face -x.
		Point (5, 2);
		Host.Frame ();
		Assert.Equal (Player.MouseDirectionState.kRight, player.mouseDirection);
		Point (2, 5);
		Host.Frame ();
		Assert.Equal (Player.MouseDirectionState.kUp, player.mouseDirection);
		Assert.Equal (1f, player.GetComponentInChildren<MeleeAttack> ().transform.up.y, 3);
		Point (2, -1);
		Host.Frame ();
		Assert.Equal (Player.MouseDirectionState.kDown, player.mouseDirection);
		Point (-1, 2);
		Host.Frame ();
		Assert.Equal (Player.MouseDirectionState.kNone, player.mouseDirection);
		Assert.Equal (-1f, player.GetComponentInChildren<MeleeAttack> ().transform.up.x, 3);
	}

	[Fact]
	public void ASwingHitsOncePerCooldown ()
	{
		CorruptedFile file = null;
		Arena (() => file = Spawn<CorruptedFile> (1, 0));
		Point (-5, 0);
		Host.Frames (30);
		// Seven held frames land one swing: 3 hit points left, one Point popup, a red tint and a
		// halted file.
		Host.Frames (7, KeyCode.Mouse0);
		Assert.Equal (3, file.CurHitPoints);
		Assert.Equal (-1f, file.transform.position.x, 3);
		Assert.Single (Host.Objects, go => go.name == "Point(Clone)");
		Assert.Equal (Color.red, file.GetComponent<SpriteRenderer> ().color);
		Assert.Equal (0f, file.Speed);

		// Still 3 after 13 more held frames, but 2 after 10 beyond that, so the next swing waits
		// between 20 and 30 frames.
		Host.Frames (13, KeyCode.Mouse0);
		Assert.Equal (3, file.CurHitPoints);
		Host.Frames (10, KeyCode.Mouse0);
		Assert.Equal (2, file.CurHitPoints);
	}

	[Fact]
	public void ASwingAsATalkStartsHitsOnceAndTheTalkClearsTheFlags ()
	{
		Host.Load ("MainGame");
		Host.Frame ();
		Player player = Player.Instance;
		player.transform.position = new Vector3 (2.8f, 0, 0);
		CorruptedFile file = Spawn<CorruptedFile> (3.8f, 0);
		Point (-5, 0);
		Host.Frame (KeyCode.LeftShift);
		// E, the click and Shift arrive on the same frame, so the swing and the talk start
		// together.
		Host.Frame (KeyCode.E, KeyCode.Mouse0, KeyCode.LeftShift);
		Host.Frames (20);
		Assert.True (Find<NpcDialogue> ("Npc1").isTalking);
		// At most the one swing: trigger order decides whether it lands before the talk starts.
		Assert.InRange (file.CurHitPoints, 3, 4);
		Assert.False (player.canMeleeAttack || player.isBlocking);
		Assert.Equal (Player.AttackState.kNone, player.attackState);
	}

	[Fact]
	public void AShotFliesDamagesAndWaitsForTheShootingRate ()
	{
		Trojan trojan = null;
		Player player = Arena (() => trojan = Spawn<Trojan> (0, 3));
		Point (0, 3);
		// Holding the button for ten frames fires one shot only, because the shooting rate has not
		// elapsed. The shot's damage is random, between 1 and maximumProjectileDamage.
		Host.Frames (10, KeyCode.Mouse1);
		Projectile shot = GameObject.Find ("ProjectilePlayer(Clone)").GetComponent<Projectile> ();
		int damage = shot.Damage;
		Assert.InRange (damage, 1, (int)player.maximumProjectileDamage);
		Assert.Equal (1, Count ("[sound] fireSound"));

		Host.Frames (20);
		// The Trojan's 8 hit points drop by exactly the shot's damage, and the shot is gone.
		Assert.Equal (8 - damage, trojan.CurHitPoints);
		Assert.True (GameObject.Find ("ProjectilePlayer(Clone)") == null);
	}

	[Fact]
	public void ShotsGoOffScreenOrPastTheirFallOffDistance ()
	{
		Player player = Arena ();
		// Aimed down from the origin, the shot still exists after 30 frames and is gone by 40,
		// once it leaves the screen.
		Point (0, -3);
		Host.Frame (KeyCode.Mouse1);
		Host.Frames (30);
		Assert.True (GameObject.Find ("ProjectilePlayer(Clone)") != null);
		Host.Frames (10);
		Assert.True (GameObject.Find ("ProjectilePlayer(Clone)") == null);

		// The change is made on the prefab, so the next shot travels only 1 unit: alive at 5
		// frames, gone by 10.
		player.projectile.GetComponent<Projectile> ().fallOffDistance = 1;
		Host.Frame (KeyCode.Mouse1);
		Host.Frames (5);
		Assert.True (GameObject.Find ("ProjectilePlayer(Clone)") != null);
		Host.Frames (5);
		Assert.True (GameObject.Find ("ProjectilePlayer(Clone)") == null);
	}

	static Projectile EnemyShot (float x, float y)
	{
		// Spawns an enemy shot at (x, y), aimed at the origin, with damage 2.
		Projectile shot = ((GameObject)Object.Instantiate (Levels.Projectile ("ProjectileEnemy"))).GetComponent<Projectile> ();
		shot.transform.position = new Vector3 (x, y, 0);
		shot.SetForwardDirection (new Vector3 (-x, -y, 0));
		shot.Damage = 2;
		return shot;
	}

	[Fact]
	public void AnEnemyShotHurtsUnlessTheShieldFacesIt ()
	{
		Player player = Arena ();
		Health health = player.GetComponent<Health> ();
		// With no shield the shot hits for 2 (10 to 8) and is destroyed.
		EnemyShot (3, 0);
		Host.Frames (30);
		Assert.Equal (8, health.CurHitPoints);
		Assert.True (GameObject.Find ("ProjectileEnemy(Clone)") == null);

		// Facing the shot with Shift held blocks it: hit points stay at 8 and the shield sound
		// plays once.
		Point (5, 0);
		EnemyShot (3, 0);
		Host.Frames (30, KeyCode.LeftShift);
		Assert.True (player.isBlocking);
		Assert.Equal (8, health.CurHitPoints);
		Assert.Equal (1, Count ("[sound] shieldHitSound"));
	}

	[Fact]
	public void AQuestCompletesOnceWhenItsCountReachesTheTarget ()
	{
		KillEnemyQuest quest = null;
		Player player = Arena (() => {
			GameObject npc = Levels.Make ("Npc", 20, 20);
			quest = npc.AddComponent<KillEnemyQuest> ();
			quest.targetCount = 2;
			npc.AddComponent<Npc3Functionality> ().objectivePrefab = Levels.Enemy<Trojan> (0f);
		});
		// Acquiring the quest spawns targetCount (2) objects carrying a QuestTarget.
		quest.Acquired ();
		QuestTarget[] targets = Host.Objects.Select (go => go.GetComponent<QuestTarget> ()).Where (t => t != null).ToArray ();
		Assert.Equal (2, targets.Length);

		// One target lost out of two is not enough; the second completes the quest, and returning
		// it credits the player once.
		Object.Destroy (targets[0].gameObject);
		Host.Frames (2);
		Assert.False (quest.isCompleted);
		Object.Destroy (targets[1].gameObject);
		Host.Frames (5);
		Assert.True (quest.isCompleted);
		Assert.True (quest.TryToReturnQuest ());
		Assert.Equal (1, player.questsCompleted);
		Assert.Equal (1, Count ("[sound] questCompletedSound"));
	}
}
