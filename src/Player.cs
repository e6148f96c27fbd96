using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The hero. WASD or the arrows move it, Fire1 swings the MeleeWeapon, Fire2 shoots toward the
/// mouse and Left Shift blocks; it also tracks the quests taken from NPCs.
/// </summary>
public class Player : MonoBehaviour {

	public static Player Instance;
	public static string playerName = "Player";
	public static Color playerColor = Color.white;

	public class Quest {
		public GameObject npc;
		public int questId;
		public NpcQuestBase quest;
		public int count;
	}

	public enum AttackState { kNone, kMeleeAttack }
	public enum MouseDirectionState { kNone, kUp, kDown, kRight }

	public List<Quest> quests = new List<Quest>();
	public int questsCompleted;
	public int collectedItems;
	public int enemiesKilled;

	public bool isBeingAttacked;
	public bool collided;
	public bool isBlocking;
	public bool canMeleeAttack;
	public AttackState attackState = AttackState.kNone;
	public MouseDirectionState mouseDirection = MouseDirectionState.kNone;

	public float speed = 4.0f;
	public float meleeAttackPeriod = 0.5f;
	public float shootingRate = 0.5f;
	public float maximumProjectileDamage = 2.0f;
	public GameObject projectile;
	public ScoreManager scoreManager;

	private Transform meleeWeapon;
	private float lastMeleeAttackTime = float.NegativeInfinity;
	private float lastShotTime = float.NegativeInfinity;
	private int shownItems;

	void Awake () {
		Instance = this;
	}

	void Start () {
		meleeWeapon = transform.FindChild ("MeleeWeapon");
		GetComponent<SpriteRenderer> ().color = playerColor;
		meleeWeapon.GetComponent<SpriteRenderer> ().color = playerColor;
	}

	// A swing lasts one physics step, so MeleeAttack hits what is in its hitbox once per swing.
	void FixedUpdate () {
		attackState = AttackState.kNone;
		canMeleeAttack = false;
		if (Input.GetButton ("Fire1") && Time.realtimeSinceStartup - lastMeleeAttackTime >= meleeAttackPeriod) {
			lastMeleeAttackTime = Time.realtimeSinceStartup;
			attackState = AttackState.kMeleeAttack;
			canMeleeAttack = true;
		}
	}

	// A switched-off player, as during a talk, neither swings nor blocks.
	void OnDisable () {
		attackState = AttackState.kNone;
		canMeleeAttack = false;
		isBlocking = false;
	}

	void Update () {
		Vector3 move = new Vector3 (Input.GetAxis ("Horizontal"), Input.GetAxis ("Vertical"), 0);
		transform.position += move.normalized * speed * Time.deltaTime;

		Vector3 toMouse = Camera.main.ScreenToWorldPoint (Input.mousePosition) - transform.position;
		toMouse.z = 0;
		mouseDirection = QuarterOf (toMouse);
		meleeWeapon.up = toMouse;

		if (Input.GetButton ("Fire2") && Time.realtimeSinceStartup - lastShotTime >= shootingRate) {
			lastShotTime = Time.realtimeSinceStartup;
			Shoot (toMouse);
		}

		isBlocking = Input.GetKey (KeyCode.LeftShift);
		isBeingAttacked = false;
		foreach (Enemy enemy in Enemy.enemies)
			if (enemy.isAggroed)
				isBeingAttacked = true;

		foreach (Quest q in quests) {
			KillEnemyQuest kill = q.quest as KillEnemyQuest;
			if (kill != null && !kill.isCompleted && q.count >= kill.targetCount) {
				kill.isCompleted = true;
				questsCompleted++;
				SoundEffectsHelper.Instance.MakeQuestCompletedSound ();
			}
		}

		if (scoreManager != null && collectedItems != shownItems) {
			shownItems = collectedItems;
			scoreManager.UpdateScore (collectedItems);
		}
	}

	// Quarters split on the diagonals, as Shield splits them; the left quarter is kNone.
	private static MouseDirectionState QuarterOf (Vector3 d) {
		if (Mathf.Abs (d.y) <= d.x)
			return MouseDirectionState.kRight;
		if (d.x + d.y >= 0)
			return MouseDirectionState.kUp;
		if (d.x - d.y >= 0)
			return MouseDirectionState.kDown;
		return MouseDirectionState.kNone;
	}

	private void Shoot (Vector3 direction) {
		GameObject shot = (GameObject)Instantiate (projectile, transform.position, Quaternion.identity);
		Projectile p = shot.GetComponent<Projectile> ();
		p.SetForwardDirection (direction);
		p.Damage = Random.Range (1, (int)maximumProjectileDamage + 1);
		SoundEffectsHelper.Instance.MakeFireSound ();
	}

	// Shield, on this object too, gives the damage back when it blocks.
	void OnTriggerEnter2D (Collider2D other) {
		if (other.name == "ProjectileEnemy(Clone)") {
			GetComponent<Health> ().CurHitPoints -= other.GetComponent<Projectile> ().Damage;
			Destroy (other.gameObject);
		}
	}
}
