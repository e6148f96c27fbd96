/*
 * A pickup that heals the player by one hit point, capped at TotalHitPoints, and then removes
 * itself.
 */
using UnityEngine;

public class Heart : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	protected void OnTriggerEnter2D (Collider2D other) 
	{
		if (other.name == "Player") {
			Player.Instance.GetComponent<Health>().CurHitPoints++;
			// Example: at 3 of 3 the increment gives 4 and the cap brings it back to 3; the heart
			// is still used up.
			if (Player.Instance.GetComponent<Health>().CurHitPoints > Player.Instance.GetComponent<Health>().TotalHitPoints){
				Player.Instance.GetComponent<Health>().CurHitPoints = Player.Instance.GetComponent<Health>().TotalHitPoints;
			}
			
			Destroy(gameObject);
		}
		
	}
}
