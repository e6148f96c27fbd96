using UnityEngine;
using System.Collections.Generic;

public class Firewall : MonoBehaviour {

	/// <summary>
	/// Registry of live firewalls. The first Start creates the list, and each firewall removes
	/// itself when destroyed.
	/// </summary>
	public static List<Firewall> firewalls;
	// Use this for initialization
	void Start () {
		if (firewalls == null) {
			firewalls = new System.Collections.Generic.List<Firewall> ();
		}

		firewalls.Add (this);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// Matches the player's shots, spawned copies of the "ProjectilePlayer" prefab. The firewall
		// needs a ProgressBar in its children.
		if (other.name == "ProjectilePlayer(Clone)") {
			Destroy (other.gameObject);

			//Decrease progress bar
			ProgressBar progressBar = gameObject.GetComponentInChildren<ProgressBar> ();
			progressBar.Decrease();
		}
	}

	void OnDestroy ()
	{
		firewalls.Remove (this);
	}
}
