/*
 * Sets this enemy's stat defaults in Reset, and fills in its Transform and Animator references if
 * they are empty before the base Start runs.
 */
using UnityEngine;

public class CorruptedFile : EnemyMeleeChaser
{
	/// <summary>
	/// Unity calls Reset in the editor when the component is added or reset.
	/// </summary>
	protected void Reset()
	{
        TotalHitPoints = 4;
        CurHitPoints = TotalHitPoints;
        AttackDamage = 1;
        AttackRange = 3f;
        AggroRange = 5f;
        AttackCD = 1.5f;
        WindupTimer = 1.5f;
        Speed = 5.5f;
        MaxSpeed = Speed;
        SpeedVariance = 0.5f;
	}
	
	protected override void Start()
	{
		if (Transform == null)
			Transform = GetComponent<Transform>();
		
		if (Animation == null)
			Animation = GetComponent<Animator>();
		
		base.Start ();
	}
	
	protected override void Update()
	{
		base.Update();
	}
}
