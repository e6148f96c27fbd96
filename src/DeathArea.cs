using UnityEngine;


public class DeathArea : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D other) {
		Debug.Log ("Hit");
		if (other.gameObject.name == "Player") {
			// Integer division: 5 hit points become 2, and 1 becomes 0.
			other.gameObject.GetComponent<Health>().CurHitPoints /= 2;
		}
	}
}
