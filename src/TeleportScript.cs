using UnityEngine;


public class TeleportScript : MonoBehaviour
{
    public Transform targetLocation;
    // A release of E, read in Update, waits here for the next physics step's trigger callbacks.
    private bool releasedE = false;
    private bool releasedEThisStep = false;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.E))
			releasedE = true;
	}

	void FixedUpdate () {
		releasedEThisStep = releasedE;
		releasedE = false;
	}

    /// <summary>
    /// Only the player entering the trigger qualifies. The move applies to Player.Instance, and
    /// never while the player is being attacked.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "Player" && releasedEThisStep && !Player.Instance.isBeingAttacked)
        {
            SoundEffectsHelper.Instance.MakeLocationChangeSound();
            Player.Instance.transform.position = targetLocation.position;
        }
    }

    void OnTriggerStay2D(Collider2D other)  {
        // The teleport needs a release of E since the last physics step while the player
        // overlaps the portal.
        if (other.name == "Player" && releasedEThisStep) {
            Debug.Log("E is down");
            if (!Player.Instance.isBeingAttacked) {
                Debug.Log("Player is not being attacked");
                SoundEffectsHelper.Instance.MakeLocationChangeSound();
                Player.Instance.transform.position = targetLocation.position;
            }
        }
    }

}
