/*
 * Spawns enemies with a chosen aggro range into a test arena and advances frames to check their
 * movement, attack timing, stun, flight, burrowing and boss behaviour against the player's Health.
 * The assertions count frames, not seconds, so the expected hit points at each checkpoint encode
 * the windups and cooldowns. Spy gives a spawned Spyware the enemy projectile prefab it fires.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	[Fact]
	public void AMeleeChaserIdlesChasesStopsAtContactAndStrikesAfterWindupAndCooldown ()
	{
		Trojan trojan = null;
		// The Trojan starts 8 units from the player at the origin, outside its aggro range of 6,
		// so it stays idle.
		Player player = Arena (() => trojan = Spawn<Trojan> (0, 8, 6f));
		Health health = player.GetComponent<Health> ();
		Host.Frames (10);
		Assert.Equal (8f, trojan.transform.position.y);
		Assert.False (trojan.isAggroed);

		// At y = 3 the player is 5 units away, inside the range, so the Trojan chases.
		player.transform.position = new Vector3 (0, 3, 0);
		Host.Frames (100);
		Assert.True (trojan.isAggroed);
		// It stops between 0.9 and 1.0 units short of the player instead of overlapping.
		Assert.InRange (trojan.transform.position.y - 3, 0.9f, 1.0f);
		// No damage on arrival; 100 frames later one strike of 4 leaves 6; 50 frames after that
		// the cooldown still holds at 6; 150 more frames bring a second strike and leave 2.
		Assert.Equal (10, health.CurHitPoints);
		Host.Frames (100);
		Assert.Equal (6, health.CurHitPoints);
		Host.Frames (50);
		Assert.Equal (6, health.CurHitPoints);
		Host.Frames (150);
		Assert.Equal (2, health.CurHitPoints);
	}

	[Fact]
	public void AStunnedEnemyIdlesUntilTheStunEnds ()
	{
		Trojan trojan = null;
		Arena (() => trojan = Spawn<Trojan> (0, 5.5f, 6f));
		Host.Frames (30);
		// Frozen with Speed 0 for 20 frames, then moving down toward the player within 10 more, so
		// the stun ends between those checks.
		trojan.SetToStun ();
		Vector3 stunnedAt = trojan.transform.position;
		Host.Frames (20);
		Assert.Equal (stunnedAt, trojan.transform.position);
		Assert.Equal (0f, trojan.Speed);
		Host.Frames (10);
		Assert.True (trojan.transform.position.y < stunnedAt.y);
	}

	/// <summary>
	/// Spawns a Spyware at (0, y) with aggro range 5 and gives it the enemy projectile prefab.
	/// </summary>
	static Spyware Spy (float y)
	{
		Spyware spyware = Spawn<Spyware> (0, y, 5f);
		spyware.Projectile = Levels.Projectile ("ProjectileEnemy");
		return spyware;
	}

	[Fact]
	public void SpywareShootsAfterItsWindupAndChasesOutOfRange ()
	{
		Spyware spyware = null;
		Player player = Arena (() => spyware = Spy (4));
		// No shot in the first 140 frames; by frame 200 exactly one shot has hit for 2 (10 to 8),
		// and the Spyware has not moved.
		Host.Frames (140);
		Assert.Equal (0, Count ("[sound] enemyFireSound"));
		Assert.Equal (4f, spyware.transform.position.y);
		Host.Frames (60);
		Assert.Equal (1, Count ("[sound] enemyFireSound"));
		Assert.Equal (8, player.GetComponent<Health> ().CurHitPoints);

		// At y = -5 the player is 9 units away, beyond the range of 5, so the Spyware moves down
		// after the player.
		player.transform.position = new Vector3 (0, -5, 0);
		Host.Frames (150);
		Assert.True (spyware.transform.position.y < 4f);
	}

	[Fact]
	public void SpywareFleesAtLowHealth ()
	{
		Spyware spyware = null;
		Arena (() => spyware = Spy (4));
		// At 2 hit points it moves away from the player, passing y = 6 within 50 frames.
		spyware.CurHitPoints = 2;
		Host.Frames (50);
		Assert.True (spyware.transform.position.y > 6f);
	}

	[Fact]
	public void AWormBacksOffBurrowsTravelsUnburrowsAndStrikes ()
	{
		Worm worm = null;
		// Starting 3 units away, the Worm first backs off past y = 4. It then passes through
		// Burrowing, Burrowed and Unburrowing, surfaces within UnBurrowRange of the player at the
		// origin, and strikes for 6 (10 to 4).
		Player player = Arena (() => worm = Spawn<Worm> (0, 3, 5f));
		Animator animator = worm.GetComponent<Animator> ();
		Host.Frames (100);
		Assert.True (worm.transform.position.y > 4f);
		Host.Frames (75);
		Assert.True (animator.GetCurrentAnimatorStateInfo (0).IsName ("Base.Burrowing"));
		Host.Frames (60);
		Assert.True (animator.GetCurrentAnimatorStateInfo (0).IsName ("Base.Burrowed"));
		Host.Frames (40);
		Assert.True (animator.GetCurrentAnimatorStateInfo (0).IsName ("Base.Unburrowing"));
		Assert.True (worm.transform.position.magnitude <= worm.UnBurrowRange);
		Assert.Equal (10, player.GetComponent<Health> ().CurHitPoints);
		Host.Frames (50);
		Assert.True (animator.GetCurrentAnimatorStateInfo (0).IsName ("Base.Attacking"));
		Assert.Equal (4, player.GetComponent<Health> ().CurHitPoints);
	}

	[Fact]
	public void TheBossSwitchesTheMusicOnceAndItsDeathExplodesAndLoadsWin ()
	{
		Host.Load ("Scene2");
		Host.Frames (50);
		CorruptedFile file = Spawn<CorruptedFile> (5, -3);
		Host.Frame ();
		file.CurHitPoints = 0;
		// Killing a CorruptedFile plays the explosion sound and leaves an Explosion clone. The
		// file is destroyed, which Unity's overloaded == reports as null, and it is removed from
		// Enemy.enemies.
		Host.Frame ();
		Assert.True (Logged ("[sound] explosionSound"));
		Assert.True (GameObject.Find ("Explosion(Clone)") != null);
		Assert.True (file == null);
		Assert.DoesNotContain (file, Enemy.enemies);
		Trojan boss = Find<Trojan> ("Trojan");
		Assert.True (boss.isAggroed);
		// The boss music is logged once despite 50 frames in range; sending the player to y = -20
		// switches to the main music, also once.
		Assert.Equal (1, Count ("[sound] play boss music"));
		Player.Instance.transform.position = new Vector3 (0, -20, 0);
		Host.Frames (50);
		Assert.Equal (1, Count ("[sound] play main music"));

		// The boss's death loads Win, and that load is the last log entry.
		boss.CurHitPoints = 0;
		Host.Frame ();
		Assert.DoesNotContain (boss, Enemy.enemies);
		Assert.True (boss == null);
		Assert.True (Logged ("Current Level is: Win"));
		Assert.Equal ("[level] Win", Host.Log[Host.Log.Count - 1]);
	}

	[Fact]
	public void ThePetWaitsFollowsByDistanceAndDashesToStunAnAttacker ()
	{
		Player player = Arena (null, true);
		BitPet pet = Find<BitPet> ("BitPet");
		Host.Frames (10);
		// Before any Space press the pet has not left its spawn at (-2, 0).
		Assert.Equal (new Vector3 (-2, 0, 0), pet.transform.position);
		Host.Frame (KeyCode.Space);
		Host.Frames (10);
		// After the Space press the pet drifts 0.2 units in ten frames. With the player 12 units
		// away it covers 0.17 in a single frame. With the player about 1.1 units off (1, -0.5) it
		// does not move.
		Assert.Equal (0.2f, Vector3.Distance (new Vector3 (-2, 0, 0), pet.transform.position), 3);
		Vector3 at = pet.transform.position;
		player.transform.position = new Vector3 (12, 0, 0);
		Host.Frame ();
		Assert.Equal (0.17f, Vector3.Distance (at, pet.transform.position), 3);
		player.transform.position = pet.transform.position + new Vector3 (1, -0.5f, 0);
		at = pet.transform.position;
		Host.Frame ();
		Assert.Equal (at, pet.transform.position);

		Host.Frames (100);
		// A Trojan 4 units to the right with aggro range 10 engages the player within 30 frames,
		// and holding Q sends the pet to attack.
		Trojan trojan = Spawn<Trojan> (player.transform.position.x + 4, 0, 10f);
		Host.Frames (30);
		Assert.True (player.isBeingAttacked);
		Host.Frames (2, KeyCode.Q);
		Assert.True (pet.attacking);
		bool stunned = false;
		// The pet needs up to 30 frames to reach the Trojan; the loop stops as soon as its Speed
		// reads 0.
		for (int i = 0; i < 30 && !stunned; i++) {
			Host.Frame ();
			stunned = trojan.Speed == 0;
		}
		Assert.True (stunned);

		// With the pet parked on it, the stun still runs out and the chaser moves again.
		bool moving = false;
		// The pet is put back on the Trojan before every frame, so contact lasts through up to 50
		// frames.
		for (int i = 0; i < 50 && !moving; i++) {
			pet.transform.position = trojan.transform.position;
			Host.Frame ();
			moving = trojan.Speed > 0;
		}
		Assert.True (moving);
	}
}
