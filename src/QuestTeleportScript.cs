using UnityEngine;

public class QuestTeleportScript : MonoBehaviour 
{
	public Transform targetLocation;
	public int requiredNumberOfQuests;
	// A release of E, read in Update, waits here for the next physics step's trigger callbacks.
	private bool releasedE = false;
	private bool releasedEThisStep = false;
	
	// Use this for initialization
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyUp(KeyCode.E))
			releasedE = true;
	}

	void FixedUpdate ()
	{
		releasedEThisStep = releasedE;
		releasedE = false;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		//If I have quest
		if (other.name == "Player" && releasedEThisStep && Player.Instance.questsCompleted >= requiredNumberOfQuests)
		{
			Debug.Log("E is down");
			//If I'm not being attacked
			if (!Player.Instance.isBeingAttacked)
			{
				Debug.Log("Player is not being attacked");
				SoundEffectsHelper.Instance.MakeLocationChangeSound();
				Player.Instance.transform.position = targetLocation.position;
			}
		}
	}
	
	/// <summary>
	/// Enter and stay share this logic, so the player can either walk in or wait inside and press
	/// E; an ongoing attack blocks the jump.
	/// </summary>
	void OnTriggerStay2D(Collider2D other)
	{
		//If I have quest
		if (other.name == "Player" && releasedEThisStep && Player.Instance.questsCompleted >= requiredNumberOfQuests)
		{
			Debug.Log("E is down");
			//If I'm not being attacked
			if (!Player.Instance.isBeingAttacked)
			{
				Debug.Log("Player is not being attacked");
				SoundEffectsHelper.Instance.MakeLocationChangeSound();
				
				Player.Instance.transform.position = targetLocation.position;
			}
		}
	}
}
