using UnityEngine;

/// <summary>
/// Component with no fields. Start and Update do nothing.
/// </summary>
public class PickupItemQuest : MonoBehaviour {
	
	// Use this for initialization
	void Start ()  {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
