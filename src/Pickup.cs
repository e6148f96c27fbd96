/*
 * Applies a one-off stat boost when the object named Player enters this trigger, then destroys
 * itself. pickupType picks the stat and affectedWorth sizes the change. Health goes through the
 * player's Health component, melee damage through a MeleeAttack in its children, and cooldowns and
 * ranged damage through fields on Player.Instance. Each value is held to a floor or cap, and a
 * sound plays only when a known type applied.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
{
	const float kMinimumMeleeCooldown = .01f;
	const float kMinimumRangedCooldown = .1f;
	const float kMaximumHealth = 1000.0f;
	const float kMaximumTotalHealth = 1000.0f;
	const float kMaximumMeleeDamage = 3.0f;
	const float kMaximumRangedDamage = 20.0f;

	public enum PickupType{
		kHealthIncrease,
		kMaxHealthIncrease,
		kMeleeCooldownDecrease,
		kMeleeDamageIncrease,
		kRangedCooldownDecrease,
		kRangedDamageIncrease		
	}

	public PickupType pickupType;

	/// <summary>
	/// The amount added or subtracted; health increase ignores it, and max health and melee damage
	/// truncate it to an int.
	/// </summary>
	public float affectedWorth = 1.0f;

	void Start()
	{
	
	}
	
	void Update()
	{
	
	}

	protected void OnTriggerEnter2D(Collider2D other)
	{
		if(other.name == "Player")
		{
			bool didPickup = true;

			if(pickupType == PickupType.kHealthIncrease)
			{
				// Always heals exactly one point, then clamps to the total.
				Player.Instance.GetComponent<Health>().CurHitPoints++;
				// Health should not be morw tha total
				if(Player.Instance.GetComponent<Health>().CurHitPoints > Player.Instance.GetComponent<Health>().TotalHitPoints)
				{
					Player.Instance.GetComponent<Health>().CurHitPoints = Player.Instance.GetComponent<Health>().TotalHitPoints;
				}
			}
			else if(pickupType == PickupType.kMaxHealthIncrease)
			{
				// Float casts avoid integer division; e.g. 50/100 with worth 20 gives total 120
				// and current 60, keeping the ratio.
				float healthPercentage = (float)Player.Instance.GetComponent<Health>().CurHitPoints/(float)Player.Instance.GetComponent<Health>().TotalHitPoints;
				Player.Instance.GetComponent<Health>().TotalHitPoints += (int)affectedWorth;
				Player.Instance.GetComponent<Health>().CurHitPoints = (int)(healthPercentage*Player.Instance.GetComponent<Health>().TotalHitPoints);
			}
			else if(pickupType == PickupType.kMeleeCooldownDecrease)
			{
				// Never drops below 0.01; e.g. period 0.3 minus worth 1 becomes 0.01.
				Player.Instance.meleeAttackPeriod = Mathf.Max(Player.Instance.meleeAttackPeriod - affectedWorth, kMinimumMeleeCooldown);
			}
			else if(pickupType == PickupType.kMeleeDamageIncrease)
			{
				// Adds affectedWorth, capped at 3.
				Player.Instance.GetComponentInChildren<MeleeAttack>().damage = (int)Mathf.Min(Player.Instance.GetComponentInChildren<MeleeAttack>().damage + affectedWorth, kMaximumMeleeDamage);
			}
			else if(pickupType == PickupType.kRangedCooldownDecrease)
			{
				// Floored at 0.1 the same way as the melee cooldown.
				Player.Instance.shootingRate = Mathf.Max(Player.Instance.shootingRate - affectedWorth, kMinimumRangedCooldown);
			}
			else if(pickupType == PickupType.kRangedDamageIncrease)
			{
				// Capped at 20 regardless of how many pickups are taken.
				Player.Instance.maximumProjectileDamage = Mathf.Min(Player.Instance.maximumProjectileDamage + affectedWorth, kMaximumRangedDamage);
			}
			else
			{
				// Only an undefined enum value reaches here; no sound plays but the object is
				// still destroyed.
				didPickup = false;
			}

			if(didPickup)
			{
				SoundEffectsHelper.Instance.MakePickupSound();
			}
			// Runs for any player contact, so each pickup is used up after one touch.
			Destroy(gameObject);
		}
	}
}
