/*
 * A melee chaser that supplies its own default stats and fills in its Transform and Animator
 * before the shared start-up runs; all of its behaviour comes from EnemyMeleeChaser.
 */
using UnityEngine;

public class Trojan : EnemyMeleeChaser
{
    /// <summary>
    /// Editor defaults for a tougher, faster chaser: 8 hit points, 4 damage, speed 3.5 with a 1.5 s
    /// windup and cooldown.
    /// </summary>
    protected void Reset()
    {
        TotalHitPoints = 8;
        CurHitPoints = TotalHitPoints;
        AttackDamage = 4;
        AttackRange = 4f;
        AggroRange = 6f;
        AttackCD = 1.5f;
        WindupTimer = 1.5f;
        Speed = 3.5f;
        MaxSpeed = Speed;
        SpeedVariance = 0.5f;
    }

    protected override void Start()
    {
        // The components are cached before base.Start so the state machine can use them from the
        // first frame.
        if (Transform == null)
        {
            Transform = GetComponent<Transform>();
        }
        if (Animation == null)
        {
            Animation = GetComponent<Animator>();
        }
        base.Start();
    }
    protected override void Update()
    {
        base.Update();
    }
}
