/*
 * Sends the bit pet toward an enemy named Worm, Trojan, Spyware or CorruptedFile, or a clone of
 * one. This happens while the player is being attacked and Q is held as the enemy enters or stays
 * in this trigger, at most once per attackCD seconds. The stay handler repeats the enter check, so
 * holding Q over an enemy already inside still fires. Update clears the pet's attacking flag once
 * the cooldown elapses.
 */
using UnityEngine;

public class Targeter : MonoBehaviour
{
    // Use this for initialization
    public BitPet bit;
    public float attackCD = 2.0f; 
    /// <summary>
    /// Holds the real time at which the last attack started. It is 0 at Start, so the first attack
    /// needs more than attackCD seconds since startup.
    /// </summary>
    public float CurAttackCD;
    void Start () 
	{
        CurAttackCD = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
        // Uses unscaled real time, e.g. an attack at 10.0 s frees the pet after 12.0 s.
        if (Time.realtimeSinceStartup - CurAttackCD > attackCD)
        {
            bit.attacking = false;
        }
	}

    void OnTriggerEnter2D(Collider2D other) 
    {
        if (bit.attacking)
        {
            return;
        }

        if (Player.Instance.isBeingAttacked)
        {
            if (other.gameObject.name == "Worm" || other.gameObject.name == "Trojan" || other.gameObject.name == "Spyware" || other.gameObject.name == "CorruptedFile" ||
                other.gameObject.name == "Worm(Clone)" || other.gameObject.name == "Trojan(Clone)" || other.gameObject.name == "Spyware(Clone)" || other.gameObject.name == "CorruptedFile(Clone)")
            {
                if (Time.realtimeSinceStartup - CurAttackCD > attackCD && Input.GetKey(KeyCode.Q))
                {
                    CurAttackCD = Time.realtimeSinceStartup;
                    bit.attacking = true;
                    bit.near = other.transform.position;
                }
            }
        }
    }

        
    void OnTriggerStay2D(Collider2D other)
    {
        if (bit.attacking)
        {
            return;
        }
        if (Player.Instance.isBeingAttacked)
        {
            if (other.gameObject.name == "Worm" || other.gameObject.name == "Trojan" || other.gameObject.name == "Spyware" || other.gameObject.name == "CorruptedFile" ||
                other.gameObject.name == "Worm(Clone)" || other.gameObject.name == "Trojan(Clone)" || other.gameObject.name == "Spyware(Clone)" || other.gameObject.name == "CorruptedFile(Clone)")
            {
                if (Time.realtimeSinceStartup - CurAttackCD > attackCD && Input.GetKey(KeyCode.Q))
                {
                    CurAttackCD = Time.realtimeSinceStartup;
                    bit.attacking = true;
                    bit.near = other.transform.position;
                }
            }
        }
    }
}
