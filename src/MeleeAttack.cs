/*
 * A trigger area for the player's melee hit: while the player is in the melee attack state and
 * allowed to attack, each Enemy inside it is knocked back, damaged, shown a damage number, flashed
 * and stunned.
 */
using UnityEngine;

public class MeleeAttack : MonoBehaviour {
    float currentSwingTime = 0;
    float swingTime = 1;
    public int damage = 1;

    private float knockbackDistance = 2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnabled()
    {
        currentSwingTime = 0;
    }

    /// <summary>
    /// This runs on every physics step for each collider inside, so an enemy in reach is hit again
    /// on each call while both conditions stay true.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (Player.Instance.attackState == Player.AttackState.kMeleeAttack && Player.Instance.canMeleeAttack)
        {
            Debug.Log("Melee attack");
            if (other.GetComponent<Enemy>() != null)
            {
                //Knock the enemy back a little
                other.transform.position += Player.Instance.GetComponentInChildren<MeleeAttack>().transform.up * knockbackDistance;
                other.GetComponent<Enemy>().CurHitPoints -= damage;
				// The number shown is the damage dealt, placed at the enemy's position after the
				// knockback.
				Global.Instance.SpawnPoint(damage, other.gameObject.transform.position);
                //Flash enemy sprite and stun
                StartCoroutine(other.GetComponent<Enemy>().FlashMe(0.5f, 0.1f));
                other.GetComponent<Enemy>().SetToStun();
            }
        }
    }
}
