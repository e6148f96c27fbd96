/*
 * Moves a melee enemy through an idle, chase and attack cycle each frame and keeps it from sliding
 * into the player it touches. Update runs the handler for the current state unless the enemy is
 * stunned, and the trigger callbacks switch it to Attacking once the attack cooldown has passed.
 * Contact with the player also records which sides are blocked and how far the centre may go, in
 * the side flags and limit fields. The chase step clamps its next position against them while a
 * contact is current, and OnTriggerExit2D clears them all.
 */
using UnityEngine;

public abstract class EnemyMeleeChaser : Enemy
{
    protected enum MeleeChaserState
    {
        Idle,
        Chasing,
        Attacking
    }
    /// <summary>
    /// Current step of the state machine; the trigger callbacks and the stun handling write it too,
    /// not only the state handlers.
    /// </summary>
    private MeleeChaserState curState;
    /// <summary>
    /// Next position worked out by the chase step and clamped by checkCollision before it is
    /// applied.
    /// </summary>
    private Vector3 newPos;
    /// <summary>
    /// Limits on this object's centre, set by CollideWithObject and read by checkCollision; topMax
    /// and leftMax are upper bounds, botMax and rightMax are lower bounds.
    /// </summary>
    private float topMax;
    private float botMax;
    private float rightMax;
    private float leftMax;
    private bool collided = false;
    /// <summary>
    /// Which limits are in force; they stay set until a trigger exit clears them.
    /// </summary>
    private bool topC = false;
    private bool botC = false;
    private bool rightC = false;
    private bool leftC = false;

    // Use this for initialization
    protected override void Start()
    {
        curState = MeleeChaserState.Idle;
        base.Start();
    }

    //State Machine

    // Update is called once per frame
    protected override void Update()
    {
        // Turned back on every frame because the Idle handler switches the animator off.
        Animation.enabled = true;
        if (isStunned)
        {
            // Dropping to Idle means that after a stun the player must come back inside AggroRange
            // before the chase resumes.
            curState = MeleeChaserState.Idle;
            Stunned();
        }

        // This is a separate check rather than an else, so if Stunned clears the flag, the state
        // handler still runs in the same frame.
        if (!isStunned)
        {
            switch (curState)
            {
                case MeleeChaserState.Idle:
                    UpdateInIdle();
                    break;
                case MeleeChaserState.Chasing:
                    UpdateInChasing();
                    break;
                case MeleeChaserState.Attacking:
                    UpdateInAttacking();
                    break;
            }
        }
        base.Update();
    }

    //Idle State update function
    protected virtual void UpdateInIdle()
    {
        // Disabling the Animator freezes the sprite on its current frame while idle.
        Animation.enabled = false;
        if (DistToHero() <= AggroRange)
        {
            curState = MeleeChaserState.Chasing;
            isAggroed = true;
        }
    }

    //Chasing State update function
    protected virtual void UpdateInChasing()
    {
        // The direction is normalised and scaled by Speed, so the enemy moves Speed units per
        // second at any distance.
        Vector3 dirToHero = Enemy.PlayerTransform.position - Transform.position;
        Vector3 velocity = dirToHero.normalized * Speed;

        newPos = this.transform.position;
        newPos += velocity * Time.deltaTime;
        // Limits apply only while a trigger contact is current; without one the enemy moves
        // freely.
        if (collided)
        {
            checkCollision();
        }
        this.transform.position = newPos;
        AnimateMovement(velocity);

        // Chasing has no path into Attacking here; that change comes only from the trigger
        // callbacks.
        if (DistToHero() > AggroRange)
        {
            curState = MeleeChaserState.Idle;
            isAggroed = false;
        }
    }

    //Attacking State update function
    protected virtual void UpdateInAttacking()
    {
        AnimateMeleeOrRangedAttack(0);

        // Windup and cooldown use real time since startup, so Time.timeScale does not stretch
        // them. Example: a 1.5 s windup started at 10.0 resolves on the first frame after 11.5.
        if (Time.realtimeSinceStartup - CurWindupTimer > WindupTimer)
        {
            //deal damage if player is in range
            if (DistToHero() <= AttackRange)
            {
                // Range is checked only when the windup ends, so a player who has stepped away
                // takes no damage, yet the cooldown below still restarts.
                Player.Instance.gameObject.GetComponent<Health>().CurHitPoints -= AttackDamage;
            }
            Debug.Log("should have dealt damage to player");
            CurAttackCD = Time.realtimeSinceStartup;
            curState = MeleeChaserState.Chasing;
        }
    }

    protected override void OnTriggerEnter2D(Collider2D other) //contact made with player character
    {
        // Set for any trigger, so the chase step clamps its position even when the contact was not
        // the player.
        collided = true;
        if (other.gameObject.name == "Player")
        {
            //attack timer check
            if (Time.realtimeSinceStartup - CurAttackCD > AttackCD)
            {
                // The windup starts at the moment of contact, once more than AttackCD seconds have
                // passed since the last attack ended.
                CurWindupTimer = Time.realtimeSinceStartup;
                curState = MeleeChaserState.Attacking;
            }

            //Wobble toward/away from the player
            CollideWithObject(ref other);
        }
        if (other.gameObject.name == "Trojan" || other.gameObject.name == "CorruptedFile" || other.gameObject.name == "Worm" || other.gameObject.name == "Spyware")
        {
            CollideWithEnemy(ref other);
        }

        base.OnTriggerEnter2D(other);
    }

    //contact stays with player character
    protected override void OnTriggerStay2D(Collider2D other)
    {
        collided = true;
        if (other.gameObject.name == "Player")
        {
            //attack timer check and DELAY
            if ((Time.realtimeSinceStartup - CurAttackCD > AttackCD) && curState != MeleeChaserState.Attacking)
            {
                // The extra state test keeps the windup start from moving forward on every frame
                // of contact, which would keep the attack from ever resolving.
                CurWindupTimer = Time.realtimeSinceStartup;
                curState = MeleeChaserState.Attacking;
            }

            //Wobble toward/away from the player
            CollideWithObject(ref other);
        }
        if (other.gameObject.name == "Trojan" || other.gameObject.name == "CorruptedFile" || other.gameObject.name == "Worm" || other.gameObject.name == "Spyware")
        {
            CollideWithEnemy(ref other);
        }

        base.OnTriggerStay2D(other);
    }

    void OnTriggerExit2D(Collider2D other)
    {
        // Any exit clears every flag and limit, even if another contact remains; the next
        // OnTriggerStay2D call rebuilds them while the player is still touching.
        collided = false;
        topC = false;
        botC = false;
        rightC = false;
        leftC = false;
        topMax = 0;
        botMax = 0;
        rightMax = 0;
        leftMax = 0;
    }

    //melee animation
    void animateMeleeAttack()
    {
        float x = Mathf.Abs(Transform.position.x - Enemy.PlayerTransform.position.x);
        float y = Mathf.Abs(Transform.position.y - Enemy.PlayerTransform.position.y);

        if (Transform.position.x < Enemy.PlayerTransform.position.x && x > y)
        {
            GoToAniState("Melee_Right");
        }
        if (Transform.position.x > Enemy.PlayerTransform.position.x && x > y)
        {
            GoToAniState("Melee_Left");
        }
        if (Transform.position.y < Enemy.PlayerTransform.position.y && y >= x)
        {
            GoToAniState("Melee_Up");
        }
        if (Transform.position.y > Enemy.PlayerTransform.position.y && y >= x)
        {
            GoToAniState("Melee_Down");
        }
    }

    void checkCollision()
    {
        // Blocked above and below at once: only the x limits are applied and y moves freely.
        if (topC && botC)
        {
            if (rightC && newPos.x < rightMax)
            {
                newPos.x = rightMax;
            }
            if (leftC && newPos.x > leftMax)
            {
                newPos.x = leftMax;
            }
        }
        else
        {
            // Blocked on both horizontal sides: only the y limits are applied.
            if (rightC && leftC)
            {
                if (topC && newPos.y > topMax)
                {
                    newPos.y = topMax;
                }
                if (botC && newPos.y < botMax)
                {
                    newPos.y = botMax;
                }
            }
            else
            {
                // Otherwise each limit in force clamps its own axis. Example: with botC set and
                // botMax 2.0, a new y of 1.8 becomes 2.0 and a y of 2.3 is kept.
                if (topC && newPos.y > topMax)
                {
                    newPos.y = topMax;
                }
                if (botC && newPos.y < botMax)
                {
                    newPos.y = botMax;
                }
                if (rightC && newPos.x < rightMax)
                {
                    newPos.x = rightMax;
                }
                if (leftC && newPos.x > leftMax)
                {
                    newPos.x = leftMax;
                }
            }
        }
    }

    void CollideWithObject(ref Collider2D other)
    {
        // The comparison uses the drawn sprite bounds in world space, not the colliders.
        Bounds mybound = this.GetComponent<Renderer>().bounds;
        Bounds hisbound;
        if (other.name == "Wall")
        {
            hisbound = other.transform.FindChild("WallRender").GetComponent<SpriteRenderer>().bounds;
        }
        else
        {
            hisbound = other.gameObject.GetComponent<Renderer>().bounds;
        }
        Vector3 pos = this.transform.position;

        // For other enemies the offset shifts every limit; for the player it affects only the
        // horizontal limits, and the vertical ones use a fixed 0.05.
        float offset = 0.0f;
        if (other.gameObject.name == "Trojan" || other.gameObject.name == "CorruptedFile" || other.gameObject.name == "Worm" || other.gameObject.name == "Spyware")
        {
            offset = 0.25f;
        }
        else if (other.gameObject.name == "Player")
        {
            offset = 0.45f;
        }
        // Overlap depth on each side; the smallest one names the side of contact. Example: this
        // object spans y 0 to 1 and the player spans 0.8 to 1.8, with a wide x overlap, so moveUp
        // is 0.2 and moveDown is 1.8: the player is above and topC is set.
        float moveUp = mybound.max.y - hisbound.min.y;
        float moveDown = hisbound.max.y - mybound.min.y;
        float moveRight = mybound.max.x - hisbound.min.x;
        float moveLeft = hisbound.max.x - mybound.min.x;
        float min = Mathf.Min(moveUp, moveDown, moveRight, moveLeft);

        // Exact equality with the minimum means a tie sets more than one side.
        if (min == moveUp)
        {
            topC = true;
            if (other.gameObject.name == "Player")
            {
                // Continuing the example with a y extent of 0.5, the limit is 0.8 - 0.5 + 0.05 =
                // 0.35, so the centre at 0.5 is pulled down to 0.35, leaving 0.05 of overlap.
                topMax = hisbound.min.y - mybound.extents.y + 0.05f;
            }
            else
            {
                botMax = hisbound.max.y + mybound.extents.y + offset;
            }
        }
        if (min == moveDown)
        {
            botC = true;
            if (other.gameObject.name == "Player")
            {
                botMax = hisbound.max.y + mybound.extents.y - 0.05f;
            }
            else
            {
                botMax = hisbound.max.y + mybound.extents.y - offset;
            }
        }
        if (min == moveLeft)
        {
            // The player lies to this object's left, so rightMax is a lower bound on x; with the
            // 0.45 player offset the centre may sit 0.45 closer than bare contact.
            rightC = true;
            rightMax = hisbound.max.x + mybound.extents.x - offset;
        }
        if (min == moveRight)
        {
            // The mirror case: the player lies to the right and leftMax becomes an upper bound on
            // x.
            leftC = true;
            leftMax = hisbound.min.x - mybound.extents.x + offset;
        }
    }

    void CollideWithEnemy(ref Collider2D other)
    {
    }
}
