/*
 * Drives a ranged enemy through a state machine each frame. Update first forces Fleeing when hit
 * points are at or below HitPointFleeTrigger and the player is within AttackRange, and then,
 * unless stunned, runs the current state's handler. Idle moves to Preparing on aggro, and
 * Preparing waits out the cooldown before Attacking. Attacking winds up, fires a projectile at the
 * player and returns to Preparing, or moves to Chasing if the player leaves AttackRange. Chasing
 * returns to Preparing within AggroRange, and Fleeing backs away until the player is out of
 * AttackRange.
 */
using UnityEngine;

public class Spyware : Enemy {
	protected enum SpywareState
	{
		Idle = 0,
		Preparing = 1,
		Attacking = 2,
		Chasing = 3,
        Fleeing = 4
	}
	private SpywareState curState;

	public GameObject Projectile;

	public float HitPointFleeTrigger = 2f;

	/// <summary>
	/// Unity calls Reset in the editor when the component is added or reset, so these are only
	/// starting values for the inspector.
	/// </summary>
	protected void Reset()
	{
		TotalHitPoints = 5;
		CurHitPoints = TotalHitPoints;
		AttackDamage = 2;
		AttackRange = 6f;
		AggroRange = 5f;
		AttackCD = 1.5f;
        WindupTimer = 1.5f;
		Speed = 2.5f;
		MaxSpeed = Speed;
		SpeedVariance = 0.5f;
	}

	protected override void Start () {
		// The cached Transform and Animator are filled here when empty, before base.Start runs.
		if (Transform == null)
		{
			Transform = GetComponent<Transform>();
		}
		if (Animation == null)
		{
			Animation = GetComponent<Animator>();
		}
        curState = SpywareState.Idle;
        base.Start();
	}

	protected override void Update () {
        // This is checked before the stun test, so a stun still overrides it to Idle. With the
        // Reset defaults (AggroRange 5, AttackRange 6), a weakened enemy flees whenever the player
        // is within 6 and never reaches Preparing, which needs the player within 5.
        if (CurHitPoints <= HitPointFleeTrigger && DistToHero() <= AttackRange)
        {
            curState = SpywareState.Fleeing;
        }

        Animation.enabled = true;
        if (isStunned)
        {
			curState = SpywareState.Idle;
            Stunned();
        }
		if (!isStunned)
		{
			switch (curState)
			{
				case SpywareState.Idle:
					UpdateInIdle ();
					break;
				case SpywareState.Preparing:
					UpdateInPreparing ();
					break;
				case SpywareState.Attacking:
					UpdateInAttacking ();
					break;
				case SpywareState.Chasing:
					UpdateInChasing ();
					break;
                case SpywareState.Fleeing:
                    UpdateInFleeing();
					break;
			}
		}
        
		base.Update ();
    }

    private void UpdateInIdle()
    {
        Animation.enabled = false;
        if (DistToHero() <= AggroRange)
        {
            curState = SpywareState.Preparing;
            isAggroed = true;
        }
    }
    
	private void UpdateInPreparing()
	{
		Animation.enabled = true;
		GoToAniState ("Preparing");
        //AttackCD timer
        if(Time.realtimeSinceStartup - CurAttackCD > AttackCD)
        {
            // The cooldown counts from the end of the last shot, so with the defaults shots are at
            // least 1.5 + 1.5 = 3 s apart.
            CurWindupTimer = Time.realtimeSinceStartup;
            curState = SpywareState.Attacking;
        }
	}
    
	private void UpdateInAttacking()
	{
		AnimateMeleeOrRangedAttack (1);
        if(Time.realtimeSinceStartup - CurWindupTimer > WindupTimer)
        {
            if(DistToHero() <= AttackRange)
            {
                // The projectile starts at the enemy with its up axis pointed at the player and
                // carries AttackDamage.
                GameObject projectile = Instantiate(Projectile) as GameObject;
                SoundEffectsHelper.Instance.MakeEnemyFireSound();
                projectile.transform.position = Transform.position;
                projectile.transform.up = Enemy.PlayerTransform.position - Transform.position;
                projectile.GetComponent<Projectile>().Damage = AttackDamage;
            }
            // The cooldown restarts even when the player was out of range and nothing was fired.
            CurAttackCD = Time.realtimeSinceStartup;
            curState = SpywareState.Preparing;
        }
        // This is tested every frame, so the player leaving AttackRange mid-windup cancels the
        // shot.
        if (DistToHero() > AttackRange)
        {
            curState = SpywareState.Chasing;
            isAggroed = false;
        }
	}
    
	private void UpdateInChasing()
	{
        Vector3 dirToHero = Enemy.PlayerTransform.position - Transform.position;
		Vector3 velocity = dirToHero.normalized * Speed; 
		Transform.Translate (velocity* Time.deltaTime, Space.World);
		AnimateMovement (velocity);

        // The return uses AggroRange, not AttackRange. Example with the defaults: a player at 6.5
        // sends Attacking to Chasing, and the enemy closes to within 5 before it prepares again.
        if (DistToHero() <= AggroRange)
        {
            curState = SpywareState.Preparing;
            isAggroed = true;
        }
    }
    
	private void UpdateInFleeing()
	{
		Vector3 dirFromHero = Transform.position - Enemy.PlayerTransform.position;
		Vector3 velocity = dirFromHero.normalized * Speed; 
		Transform.Translate (velocity* Time.deltaTime, Space.World);
		AnimateMovement (velocity);

        // Past AttackRange the flee check in Update no longer fires, so Idle holds until the
        // player comes back within range.
        if (DistToHero() > AttackRange)
        {
            curState = SpywareState.Idle;
        }
    }

    protected override void OnTriggerEnter2D(Collider2D other) //contact made with player character
    {
        base.OnTriggerEnter2D(other);
    }
}
