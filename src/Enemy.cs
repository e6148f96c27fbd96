using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// The base class for all enemies. It doesn't have any abilities of its own.
public abstract class Enemy : MonoBehaviour {

    public bool IsBoss;
    
    // Stats associated for all enemies
	public int TotalHitPoints = 3;
	public int CurHitPoints = 3;
	public int AttackDamage = 1;
	public float AttackRange = 2.0f;
	public float AggroRange = 5.0f;
	public float AttackCD = 1.5f;
	public float WindupTimer = 0.5f;
	public float Speed = 2.0f;
	public float SpeedVariance = 0.75f;

    // Misc
    protected float CurAttackCD;
    protected float CurWindupTimer;
	protected float MaxSpeed;

    // Ref to Monobehaviour stuff
	protected Transform Transform;
	protected Animator Animation;

    // Ref to enemy information
	static GameObject player = null;
	protected static Transform PlayerTransform = null;
	
	public bool isAggroed = false;//set this to visible in the inspector so we know when we want to know when these enemies see us :D
	private bool isFlashing = false;

	private Color originalColor = Color.white; // hacky
	
	//stunned script
	protected bool isStunned = false;
	public float StunnedTimer = 0.5f;
	protected float CurStunnedTimer;

	/// <summary>
	/// A shared registry of live enemies: an enemy adds itself in Start and removes itself in
	/// OnDestroy.
	/// </summary>
	public static List<Enemy> enemies = new List<Enemy>();

	//sequence to change enemy color on getting hit.
	private static Color flashColor = Color.red;
	protected virtual void Start()
	{
		enemies.Add(this);
		
		CurHitPoints = TotalHitPoints;
		// The timers hold a start time, not a remaining time; a timer has run out when the current
		// time minus the stored value is greater than its length.
		CurAttackCD = Time.realtimeSinceStartup;
		CurWindupTimer = Time.realtimeSinceStartup;
		CurStunnedTimer = Time.realtimeSinceStartup;

		MaxSpeed = Speed;
		// Each enemy gets a random speed within plus or minus SpeedVariance of the base, so 2.0
		// with 0.75 gives 1.25 to 2.75.
		Speed = Speed + Random.Range(-SpeedVariance, SpeedVariance);

		// player is static, so the first enemy to start finds it once for all; the cache stays set
		// across scene loads.
		if (player == null) {
			player = GameObject.Find ("Player");
			PlayerTransform = player.GetComponent<Transform> ();
		}
	}

	protected virtual void Update()
	{
		// Death is checked each frame rather than when damage lands, so it happens one Update
		// after HP reaches 0 or below.
		if (CurHitPoints <= 0)
		{

			Debug.Log(this.name + "Just died, collision should end");
			Player.Instance.collided = false;

			// Sound the siren
			SoundEffectsHelper.Instance.MakeExplosionSound();
			
			// Display special effects
			SpecialEffectsHelper.Instance.explosionEffect.startColor = originalColor;
			// The explosion is placed at min + extents/2, which is a quarter of the way into the
			// sprite's bounds.
			Bounds bounds = this.gameObject.GetComponent<Renderer>().bounds;
			SpecialEffectsHelper.Instance.Explosion(bounds.min + bounds.extents / 2f);
			
			if(IsBoss) {
                // The win level is loaded before the game state is updated, and the boss is
                // destroyed as well.
                Application.LoadLevel("Win");
                FirstGameManager.TheGameState.SetCurrentLevel("Win");
                FirstGameManager.TheGameState.PrintCurrentLevel();
			}
			
			Destroy (this.gameObject);
		}

        if(IsBoss) {
            // The boss's aggro state is mirrored into the global isOnBoss flag every frame.
            Global.Instance.isOnBoss = isAggroed;
        }
	}


	// Default AI - Wander around and rotate every so often
	protected void Wander()
	{
		
	}

	// Has the player in range
	protected float DistToHero()
	{
		return Vector3.Distance(Transform.position, PlayerTransform.position);
	}
	
	// Manages Animation States
	protected void GoToAniState(string AniState)
	{
		AnimatorStateInfo CurState = Animation.GetCurrentAnimatorStateInfo(0);
		string State = "Base." + AniState;
		
		// Sets the trigger only when the animator is not already in that state on the base layer,
		// so triggers don't pile up.
		if (!CurState.IsName(State))
		{
			Animation.SetTrigger(AniState);
		}
	}

	// Animates for enemies moving
	// Degree of movement is ~ 30 degrees
	protected void AnimateMovement(Vector3 directionOfMovement)
	{
		directionOfMovement.Normalize ();
		float xAngle = directionOfMovement.x;
		float yAngle = directionOfMovement.y;
		
		// Uses the normalised direction: y between -0.5 and 0.5 (about ±30°) counts as sideways;
		// otherwise it counts as up or down.
		if (xAngle < 0 && yAngle < 0.5 && yAngle > -0.5)
		{
			GoToAniState("Moving_Left");
		}
		if (xAngle > 0 && yAngle < 0.5 && yAngle > -0.5)
		{
			GoToAniState("Moving_Right");
		}
		if (yAngle >= 0.5)
		{
			GoToAniState("Moving_Up");
		}
		if (yAngle <= -0.5)
		{
			GoToAniState("Moving_Down");
		}
	}

	// Animates for enemies attacking
	// MeleeOrRange = 0, then its melee, if its 1, then its ranged
	protected void AnimateMeleeOrRangedAttack(int MeleeOrRange)
	{
		float XDifference = Mathf.Abs (Transform.position.x - PlayerTransform.position.x);
		float YDifference = Mathf.Abs (Transform.position.y - PlayerTransform.position.y);
		
		// The larger axis gap picks the facing; when the gaps are equal the vertical direction
		// wins.
		if (Transform.position.x < PlayerTransform.position.x && XDifference > YDifference)
		{
			if (MeleeOrRange == 0)
			{
				GoToAniState("Melee_Right");
			}
			if (MeleeOrRange == 1)
			{
				GoToAniState("Ranged_Right");
			}
		}
		if (Transform.position.x > PlayerTransform.position.x && XDifference > YDifference)
		{
			if (MeleeOrRange == 0)
			{
				GoToAniState("Melee_Left");
			}
			if (MeleeOrRange == 1)
			{
				GoToAniState("Ranged_Left");
			}
		}
		if (Transform.position.y < PlayerTransform.position.y  && YDifference >= XDifference)
		{
			if (MeleeOrRange == 0)
			{
				GoToAniState("Melee_Up");
			}
			if (MeleeOrRange == 1)
			{
				GoToAniState("Ranged_Up");
			}
		}
		if (Transform.position.y > PlayerTransform.position.y && YDifference >= XDifference)
		{
			if (MeleeOrRange == 0)
			{
				GoToAniState("Melee_Down");
			}
			if (MeleeOrRange == 1)
			{
				GoToAniState("Ranged_Down");
			}
		}
	}
	
	//coroutine enabling monobehaviors to alter the enemy when they are getting killed. We will don a short red tint to our enemies
	//when you kill them...and flash when stunned...
	public IEnumerator FlashMe(float time, float intervalTime)
	{
		float elapsedTime = 0.0f; // how long we've been flashing
		int index = 0;
		
		//flag enemy as flashing. If murder coroutine stacks (dot damage), then this thing will keep stacking flashing logic...hacky fix, but should work
		if (!isFlashing)
		{
			isFlashing = true;
			originalColor = this.GetComponent<SpriteRenderer>().color;

			while (elapsedTime < time)
			{
				if (!isFlashing || this == null) // hacky null ref check; only occurs on death coroutine when still in loop (nested corout calls)
					yield return null; 
				
				SpriteRenderer rend = this.GetComponent<SpriteRenderer>();
				if (rend != null)
				{
					if (index%2 == 0)
						rend.color = originalColor;
					else
						rend.color = flashColor;
				}
				elapsedTime += intervalTime;
				index++;
				yield return new WaitForSeconds(intervalTime);
			}
			
			//reset original color
			SpriteRenderer spriteRenderer = this.GetComponent<SpriteRenderer>();
			if (spriteRenderer != null)
			{
				this.GetComponent<SpriteRenderer>().color = originalColor;
			}
			isFlashing = false;
		}
	}

	public void SetToStun()
	{
		// A stun can start only when none is running and more than StunnedTimer has passed since
		// the last stun began or ended.
		if (!isStunned && Time.realtimeSinceStartup - CurStunnedTimer > StunnedTimer)
		{
			CurStunnedTimer = Time.realtimeSinceStartup;
			isStunned = true;
		}
	}

	public void Stunned()
	{
		// While stunned, the enemy stops and its animation freezes until StunnedTimer runs out;
		// then speed is given a new random value.
		Speed = 0;
		Animation.enabled = false;

		if (Time.realtimeSinceStartup - CurStunnedTimer > StunnedTimer)
		{
			CurStunnedTimer = Time.realtimeSinceStartup;
			Speed = MaxSpeed + Random.Range(-SpeedVariance, SpeedVariance);
			isStunned = false;
		}
	}

	//collision script between enemies and the player.
	protected virtual void OnTriggerEnter2D(Collider2D other)
	{
		// Compares the clone's name, so only instantiated player projectiles do damage.
		if (other.name == "ProjectilePlayer(Clone)") {
			Destroy(other.gameObject);
			
			SoundEffectsHelper.Instance.MakeHitSound();
			CurHitPoints -= other.GetComponent<Projectile>().Damage;
			Global.Instance.SpawnPoint(other.GetComponent<Projectile>().Damage, transform.position);
			
			StartCoroutine(FlashMe(.2f, .1f));
		}
		// An aggroed non-boss enemy is stunned by the pet; an enemy that is not aggroed cancels
		// the pet's dash instead.
		if (other.name == "BitPet" && !IsBoss && isAggroed) {
			SetToStun();
		}else if (!isAggroed && other.name == "BitPet") {
			Debug.Log ("wtfisthisI don't even");
			BitPet bit = GameObject.Find("BitPet").GetComponent<BitPet>();
			bit.attacking = false;
			Speed = MaxSpeed;
		}

	}
	
	protected virtual void OnTriggerStay2D(Collider2D other)
	{

		//dealing withe getting stunned by bit
		//hack for fixing bit and other enemy collider overlap
		if (other.name == "BitPet" && !IsBoss && isAggroed) {
			SetToStun();
		}else if (!isAggroed && other.name == "BitPet") {
			Debug.Log ("wtfisthisI don't even");
			BitPet bit = GameObject.Find("BitPet").GetComponent<BitPet>();
			bit.attacking = false;
			Speed = MaxSpeed;
		}
	}

	public void OnDestroy()
	{
		// Taking the enemy out of the registry and stopping coroutines keeps a flash from running
		// on a destroyed object.
		enemies.Remove(this);
        isFlashing = false; // destroying enemy mid flash coroutine messes something up
		StopAllCoroutines(); // HACK: Destroying the enemy while flashing starts more coroutines than it stops
	}
}
