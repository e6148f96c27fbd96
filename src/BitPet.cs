/*
 * Drives a companion that waits until Space is pressed while the hero is within REST_DISTANCE+5,
 * then follows the hero or dashes at an enemy. It slows in steps as it gets closer to the hero.
 * While the player is being attacked, touching one of the named enemies sets attacking and stores
 * that enemy's position in near. It moves the DialogueNodeBIT marker onto itself when it starts
 * following and sends it back when it dashes.
 */
using UnityEngine;

public class BitPet : MonoBehaviour {

	private float speed;
	public float CHASE_SPEED = 0.085f ;
	public float REST_SPEED = 0.02f;
	public float REST_DISTANCE = 1.5f ;
	public float CHASE_DISTANCE = 4.5f ;
	/// <summary>
	/// While true, Update only watches for Space, so the pet stays where it is.
	/// </summary>
	private bool wait;
	public bool attacking;
	public Vector3 near;
	public Player hero;
	public DialogueNodeBIT dialogue;
	// Use this for initialization
	void Start () {
		hero = GameObject.Find("Player").GetComponent<Player> ();
		dialogue = GameObject.Find ("Dialogue1").GetComponent<DialogueNodeBIT> ();
		speed = 0.1f;
		wait = true;
		dialogue.dialogueStart(this.transform.position);
		near = new Vector3 ();
	}
	
	// Update is called once per frame
	void Update () {
		float dist = Vector3.Distance (hero.transform.position, this.transform.position);
		if (wait) {
			if(Input.GetKeyDown(KeyCode.Space) && dist<REST_DISTANCE+5){
				wait = !wait;			
			}				
		} else {	
			// Whenever the player is not under attack, attacking is cleared and the dialogue
			// marker is moved here again, so a dash stops as soon as the attack ends.
			if(!Player.Instance.isBeingAttacked){
			   //we have returned from an attack
				attacking = false;
				dialogue.dialogueStart(this.transform.position);
			}


			Vector3 targetPosition;
			if(!attacking){
				// With CHASE_DISTANCE 4.5 and REST_DISTANCE 1.5: at distance 10 the speed is 0.17,
				// at 6 it is 0.085, at 2 it is 0.02 and at 1 it is 0.
				if(dist>CHASE_DISTANCE*2){
					speed = CHASE_SPEED*2;		
				}else if(dist>CHASE_DISTANCE){
					speed = CHASE_SPEED;		
				}else if(dist>=REST_DISTANCE){
					speed = REST_SPEED;		
				}else {
					speed = 0;		
				}

				
				// The target is half a unit above the hero, with z set to 0.
				targetPosition = new Vector3(hero.transform.position.x,hero.transform.position.y+.5f,0);
			}else{
				speed = CHASE_SPEED*3;
				// near is set only while attacking is false, so it keeps the enemy's position from
				// the moment the dash began.
				targetPosition = new Vector3(near.x,near.y,0);
				dialogue.finish();
			}
			// speed is the largest step allowed in one frame, and it is not scaled by frame time.
			this.transform.position = Vector3.MoveTowards (this.transform.position, targetPosition, speed);
		}

	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (!attacking) {
			if (Player.Instance.isBeingAttacked) {
				// The "(Clone)" names match enemies spawned from prefabs at run time.
				if (other.gameObject.name == "Worm" || other.gameObject.name == "Trojan" || other.gameObject.name == "Spyware" || other.gameObject.name == "CorruptedFile"
				    || other.gameObject.name == "Worm(Clone)" || other.gameObject.name == "Trojan(Clone)" || other.gameObject.name == "Spyware(Clone)" || other.gameObject.name == "CorruptedFile(Clone)") {
					attacking = true;
					near = other.transform.position;
				}
			}
		}
	}
	
	/// <summary>
	/// Repeats the enter check so that an enemy already overlapping when the attack begins still
	/// starts a dash.
	/// </summary>
	void OnTriggerStay2D(Collider2D other)
	{
		if (!attacking) {
			if (Player.Instance.isBeingAttacked) {
				if (other.gameObject.name == "Worm" || other.gameObject.name == "Trojan" || other.gameObject.name == "Spyware" || other.gameObject.name == "CorruptedFile"
				    || other.gameObject.name == "Worm(Clone)" || other.gameObject.name == "Trojan(Clone)" || other.gameObject.name == "Spyware(Clone)" || other.gameObject.name == "CorruptedFile(Clone)") {
					attacking = true;
					near = other.transform.position;
				}
			}
		}
	}

}
