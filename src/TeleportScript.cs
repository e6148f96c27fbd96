using UnityEngine;


public class TeleportScript : MonoBehaviour
{
    public Transform targetLocation;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any collider entering the trigger qualifies. The move always applies to Player.Instance, and
    /// never while the player is being attacked.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (Input.GetKeyUp(KeyCode.E) && !Player.Instance.isBeingAttacked)
        {
            SoundEffectsHelper.Instance.MakeLocationChangeSound();
            Player.Instance.transform.position = targetLocation.position;
        }
    }

    void OnTriggerStay2D(Collider2D other)  {
        // GetKeyUp is true only in the frame E is released, so the teleport needs that release
        // while something overlaps the portal.
        if (Input.GetKeyUp(KeyCode.E)) {
            Debug.Log("E is down");
            if (!Player.Instance.isBeingAttacked) {
                Debug.Log("Player is not being attacked");
                SoundEffectsHelper.Instance.MakeLocationChangeSound();
                Player.Instance.transform.position = targetLocation.position;
            }
        }
    }

}
