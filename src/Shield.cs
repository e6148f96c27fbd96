/*
 * Blocks enemy projectiles that enter this trigger while the player is blocking and the mouse
 * direction matches the side they came from. On entry it takes the screen-space direction from
 * this object to the other collider. It places that direction in one of four 90-degree sectors
 * bounded by the diagonals and checks the sector against the player's mouse direction. A blocked
 * projectile's Damage is added to the player's current hit points, the shield sound plays, and the
 * projectile is destroyed.
 */
using UnityEngine;

public class Shield : MonoBehaviour {
    /// <summary>
    /// Unit vectors along the four diagonals, 45 degrees off each axis. These are the sector
    /// boundaries tested in OnTriggerEnter2D.
    /// </summary>
    private static Vector3 upperLeftDirection = new Vector3(-Mathf.Cos(Mathf.PI / 4.0f), Mathf.Sin(Mathf.PI / 4.0f), 0);
    private static Vector3 upperRightDirection = new Vector3(Mathf.Cos(Mathf.PI / 4.0f), Mathf.Sin(Mathf.PI / 4.0f), 0);
    private static Vector3 lowerLeftDirection = new Vector3(-Mathf.Cos(Mathf.PI / 4.0f), -Mathf.Sin(Mathf.PI / 4.0f), 0);
    private static Vector3 lowerRightDirection = new Vector3(Mathf.Cos(Mathf.PI / 4.0f), -Mathf.Sin(Mathf.PI / 4.0f), 0);
    
    // Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // Both points are projected to screen space and z is dropped, so the direction is purely
        // 2D with y pointing up the screen.
        Vector3 playerPosition = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 otherPosition = Camera.main.WorldToScreenPoint(other.gameObject.transform.position);
        otherPosition.z = 0;
        
        playerPosition.z = 0;
        
        Vector3 enemyDirection= otherPosition - playerPosition;

        enemyDirection.Normalize();

        // Only objects named exactly "ProjectileEnemy(Clone)" are considered, which is the name
        // Unity gives an instance of a prefab called ProjectileEnemy.
        if (Player.Instance != null && Player.Instance.isBlocking  && other.name == "ProjectileEnemy(Clone)")
        {
            bool shouldBlock = false;
            
            // (a.y*e.x - a.x*e.y) gives the side of diagonal a on which e lies. Multiplying it by
            // the same term for a reference diagonal and requiring >= 0 keeps e on the reference's
            // side. Here e must lie between lowerRight and upperRight, the right sector. For e =
            // (1,0) both products equal 2c³ > 0 with c = cos 45°, and a boundary direction gives
            // 0, so it still counts.
            if ((lowerRightDirection.y * enemyDirection.x - lowerRightDirection.x * enemyDirection.y) * 
                (lowerRightDirection.y * upperRightDirection.x - lowerRightDirection.x * upperRightDirection.y) >= 0 && 
                (upperRightDirection.y * enemyDirection.x - upperRightDirection.x * enemyDirection.y) *
                (upperRightDirection.y * lowerRightDirection.x - upperRightDirection.x * lowerRightDirection.y) >= 0)
            {
                Debug.LogError("Spam1");
                if (Player.Instance.mouseDirection == Player.MouseDirectionState.kRight)
                {
                    shouldBlock = true;
                }
            }
            else if ((upperLeftDirection.y * enemyDirection.x - upperLeftDirection.x * enemyDirection.y) * 
                     (upperLeftDirection.y * upperRightDirection.x - upperLeftDirection.x * upperRightDirection.y) >= 0)
            {
                Debug.LogError("Spam2");
                if (Player.Instance.mouseDirection == Player.MouseDirectionState.kUp)
                {
                    shouldBlock = true;
                }
            }
            else if ((lowerLeftDirection.y * enemyDirection.x - lowerLeftDirection.x * enemyDirection.y) * 
                     (lowerLeftDirection.y * lowerRightDirection.x - lowerLeftDirection.x * lowerRightDirection.y) >= 0)
            {
                Debug.LogError("Spam3");
                if (Player.Instance.mouseDirection == Player.MouseDirectionState.kDown)
                {
                    shouldBlock = true;
                }
            }
            else if ((lowerLeftDirection.y * enemyDirection.x - lowerLeftDirection.x * enemyDirection.y) * 
                     (lowerLeftDirection.y * upperLeftDirection.x - lowerLeftDirection.x * upperLeftDirection.y) >= 0)
            {
                Debug.LogError("Spam4");
                if (Player.Instance.mouseDirection == Player.MouseDirectionState.kNone)
                {
                    shouldBlock = true;
                }
            }
            
            if (shouldBlock)
            {
                Debug.LogError("Blocked!!!");
                Player.Instance.GetComponent<Health>().CurHitPoints += other.GetComponent<Projectile>().Damage;
                SoundEffectsHelper.Instance.MakeShieldHitSound();
                Destroy(other.gameObject);
            }
        }
     }
}
