/*
 * Checks how Health changes through a death area, hearts and pickups, the respawn after a death,
 * and the cap each pickup type keeps. PickAll lays one Pickup per enum value at y = 3, 6, 9 and so
 * on, an item at y = 30, and a ScoreManager linked to the player. It then steps the player onto
 * each multiple of 3 up to 30 for one frame each.
 */
using UnityEngine;
using Xunit;

public class HealthTests : GameTest
{
	[Fact]
	public void DeathAreaHalvesHeartsHealAndADeathRespawnsAtTheNearestSpawn ()
	{
		Player player = Arena (() => {
			Levels.Solid ("DeathArea", 0, -5).AddComponent<DeathArea> ();
			Levels.Solid ("Heart", 5, 0).AddComponent<Heart> ();
			Levels.Solid ("Heart", -5, 0).AddComponent<Heart> ();
			// Two spawns passing true and one passing false; the death below happens on the false
			// one at (3, 3), yet the respawn is at (5, 5).
			Levels.Spawn (20, 20, true);
			Levels.Spawn (5, 5, true);
			Levels.Spawn (3, 3, false);
		});
		Health health = player.GetComponent<Health> ();
		// Entering the death area with 5 hit points leaves 2.
		health.CurHitPoints = 5;
		player.transform.position = new Vector3 (0, -5, 0);
		Host.Frame ();
		Assert.Equal (2, health.CurHitPoints);
		// A heart adds 1 (2 to 3), and the meter's x scale becomes 0.3, three tenths of 10.
		player.transform.position = new Vector3 (5, 0, 0);
		Host.Frame ();
		Assert.Equal (3, health.CurHitPoints);
		Assert.Equal (0.3f, GameObject.Find ("HealthMeter").transform.localScale.x, 3);
		health.CurHitPoints = 10;
		// At full health a heart adds nothing, but it is still consumed; both hearts are now gone.
		player.transform.position = new Vector3 (-5, 0, 0);
		Host.Frame ();
		Assert.Equal (10, health.CurHitPoints);
		Assert.True (GameObject.Find ("Heart") == null);

		player.transform.position = new Vector3 (3, 3, 0);
		// A death counts once, plays the sound, restores 10 hit points and moves the player to the
		// nearest spawn passed true.
		health.CurHitPoints = 0;
		Host.Frame ();
		Assert.Equal ("Deaths: 1", Find<GUIText> ("DeathCounter").text);
		Assert.True (Logged ("[sound] playerDeathSound"));
		Assert.Equal (10, health.CurHitPoints);
		Assert.Equal (new Vector3 (5, 5, 0), player.transform.position);
	}

	// Walks the player over one pickup of each type, in the order of the enum, then an item.
	static Player PickAll (int health, params float[] worth)
	{
		Player player = Arena (() => {
			for (int i = 0; i < worth.Length; i++) {
				Pickup pickup = Levels.Solid ("Pickup", 0, 3 * (i + 1)).AddComponent<Pickup> ();
				pickup.pickupType = (Pickup.PickupType)i;
				pickup.affectedWorth = worth[i];
			}
			Levels.Solid ("Item", 0, 30).AddComponent<ItemScript> ();
			GameObject score = Levels.Make ("ScoreManager", 0, -30);
			score.AddComponent<SpriteRenderer> ();
			GameObject.Find ("Player").GetComponent<Player> ().scoreManager = score.AddComponent<ScoreManager> ();
		});
		player.GetComponent<Health> ().CurHitPoints = health;
		// Ten stops: y = 3 to 18 hold up to six pickups, 21 to 27 are empty, and 30 is the item.
		for (int y = 3; y <= 30; y += 3) {
			player.transform.position = new Vector3 (0, y, 0);
			Host.Frame ();
		}
		return player;
	}

	[Fact]
	public void PickupsRaiseTheirStatsAndItemsAreCountedAndShown ()
	{
		// Starting at 4 hit points with worths 1, 10, 0.2, 1, 0.2 and 5 in enum order, the
		// expected results are 20 total and 10 current hit points, melee period 0.3, melee damage
		// 2, shooting rate 0.3 and maximum projectile damage 7.
		Player player = PickAll (4, 1, 10, 0.2f, 1, 0.2f, 5);
		Health health = player.GetComponent<Health> ();
		Assert.Equal (20, health.TotalHitPoints);
		Assert.Equal (10, health.CurHitPoints);
		Assert.Equal (0.3f, player.meleeAttackPeriod, 3);
		Assert.Equal (2, player.GetComponentInChildren<MeleeAttack> ().damage);
		Assert.Equal (0.3f, player.shootingRate, 3);
		Assert.Equal (7f, player.maximumProjectileDamage);
		Assert.Equal (6, Count ("[sound] pickupSound"));
		// The item raises collectedItems to 1 and sets the score sprite to the one named "one".
		Assert.Equal (1, player.collectedItems);
		Assert.Equal ("one", Find<SpriteRenderer> ("ScoreManager").sprite.name);
	}

	[Fact]
	public void EachPickupKeepsToItsCap ()
	{
		// Oversized worths stop at the caps: 10 hit points, melee period 0.01, damage 3, shooting
		// rate 0.1 and projectile damage 20.
		Player player = PickAll (10, 100, 0, 100, 100, 100, 100);
		Assert.Equal (10, player.GetComponent<Health> ().CurHitPoints);
		Assert.Equal (0.01f, player.meleeAttackPeriod, 3);
		Assert.Equal (3, player.GetComponentInChildren<MeleeAttack> ().damage);
		Assert.Equal (0.1f, player.shootingRate, 3);
		Assert.Equal (20f, player.maximumProjectileDamage);
	}
}
