/*
 * Drives a burrowing enemy. Once aggroed it backs away until the attack cooldown has passed,
 * burrows during a windup, then travels underground toward the player at BurrowedSpeed. Within
 * UnBurrowRange it surfaces during a second windup and deals damage once if the player is within
 * AttackRange. It then holds the attack pose for AttackTimer seconds, restarts the cooldown and
 * goes back to Idle. A stun sends it to Idle at any point.
 */
using UnityEngine;

public class Worm : Enemy
{
    protected enum WormState
    {
        Idle = 0,
        Preparing = 1,
        Burrowing = 2,
        Burrowed = 3,
        Unburrowing = 4,
        Attacking = 5,
        Annoying = 6
    }

    private WormState curState;

    /// <summary>
    /// The start of the attack pose, compared with AttackTimer; separate from the windup timer,
    /// which the burrow and unburrow steps use.
    /// </summary>
    private float curAttackTimer;
    public float UnBurrowRange = 0.5f;
    public float AttackTimer = 1.5f;
    public float BurrowedSpeed = 6f;
    public float HitPointAnnoyTrigger = 1f;
    

    /// <summary>
    /// Editor defaults; AttackRange and UnBurrowRange are both 0.5, so a player who stands still
    /// while the worm surfaces is hit.
    /// </summary>
    protected void Reset()
    {
        TotalHitPoints = 8;
        CurHitPoints = TotalHitPoints;
        AttackDamage = 6;
        AttackRange = 0.5f;
        AggroRange = 5f;
        AttackCD = 3f;
        WindupTimer = 1f;
        Speed = 1.5f;
        MaxSpeed = Speed;
        SpeedVariance = 0.5f;
    }


    protected override void Start()
    {
        if (Transform == null)
        {
            Transform = GetComponent<Transform>();
        }
        curState = WormState.Idle;
        
        // This gives the attack timer a real starting time before the first attack sets it.
        curAttackTimer = Time.realtimeSinceStartup;
        if (Animation == null)
        {
            Animation = GetComponent<Animator>();
        }
        base.Start();

    }

    protected override void Update()
    {
        Animation.enabled = true;
        if (isStunned)
        {
            // A stun while underground also ends the burrow and sends the worm back to Idle.
            curState = WormState.Idle;
            Stunned();
        }
        if (!isStunned)
        {
            switch (curState)
            {
                case WormState.Idle:
                    UpdateInIdle();
                    break;
                case WormState.Preparing:
                    UpdateInPreparing();
                    break;
                case WormState.Burrowing:
                    UpdateInBurrowing();
                    break;
                case WormState.Burrowed:
                    UpdateInBurrowed();
                    break;
                case WormState.Unburrowing:
                    UpdateInUnburrowing();
                    break;
                case WormState.Attacking:
                    UpdateInAttacking();
                    break;
                case WormState.Annoying:
                    UpdateInAnnoying();
                    break;
            }
        }
        base.Update();
    }

    private void UpdateInIdle()
    {
        Animation.enabled = false;
        if (DistToHero() <= AggroRange)
        {
            curState = WormState.Preparing;
            isAggroed = true;
        }
    }

    private void UpdateInPreparing()
    {
        // Preparing moves away from the player, the reverse of a chase, until the cooldown runs
        // out.
        Vector3 dirFromHero = Transform.position - Enemy.PlayerTransform.position;
        Vector3 velocity = dirFromHero.normalized * Speed;
        Transform.Translate(velocity * Time.deltaTime, Space.World);
        AnimateMovement(velocity);

        // The cooldown counts from the end of the last attack pose, so with the defaults the worm
        // backs off for at least 3 s between attacks.
        if (Time.realtimeSinceStartup - CurAttackCD > AttackCD)
        {
            CurWindupTimer = Time.realtimeSinceStartup;
            curState = WormState.Burrowing;
        }
    }

    private void UpdateInBurrowing()
    {
        GoToAniState("Burrowing");
        // The worm stays in place for the windup, 1 s by default, before it moves underground.
        if(Time.realtimeSinceStartup - CurWindupTimer > WindupTimer)
        {
            curState = WormState.Burrowed;
        }
    }
    
    private void UpdateInBurrowed()
    {
        // While burrowed it homes in at BurrowedSpeed, 6 by default, and does not check
        // AggroRange, so it follows the player at any distance.
        Vector3 dirToHero = Enemy.PlayerTransform.position - Transform.position;
        Vector3 velocity = dirToHero.normalized * BurrowedSpeed;
        Transform.Translate(velocity * Time.deltaTime, Space.World);
        
        GoToAniState("Burrowed");
        if(DistToHero() <= UnBurrowRange)
        {
            // The windup timer is reused for surfacing, so surfacing lasts WindupTimer seconds
            // too.
            CurWindupTimer = Time.realtimeSinceStartup;
            curState = WormState.Unburrowing;
        }
    }

    private void UpdateInUnburrowing()
    {
        GoToAniState("Unburrowing");
        if(Time.realtimeSinceStartup - CurWindupTimer > WindupTimer)
        {
            // Damage is applied once, when surfacing ends, and only if the player is still within
            // AttackRange.
            if(DistToHero() <= AttackRange)
            {
                Player.Instance.gameObject.GetComponent<Health>().CurHitPoints -= AttackDamage;
            }
            // Example with the defaults: 1 s burrowing, travel, 1 s surfacing, then 1.5 s in the
            // attack pose before Idle and the 3 s cooldown.
            curAttackTimer = Time.realtimeSinceStartup;
            curState = WormState.Attacking;
        }
        
    }
    
    private void UpdateInAttacking()
    {
        GoToAniState("Attacking");
        if(Time.realtimeSinceStartup - curAttackTimer > AttackTimer)
        {
            CurAttackCD = Time.realtimeSinceStartup;
            // Returning to Idle means the player must be within AggroRange again before the next
            // cycle starts.
            curState = WormState.Idle;
        }
    }
    
    private void UpdateInAnnoying()
    {
        
    }

    protected override void OnTriggerEnter2D(Collider2D other) //contact made with player character
    {
        base.OnTriggerEnter2D(other);
    }
}
