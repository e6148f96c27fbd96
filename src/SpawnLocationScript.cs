using UnityEngine;

/// <summary>
/// Marks a spawn point. isForPlayer is a public flag set per instance.
/// </summary>
public class SpawnLocationScript : MonoBehaviour {

	public bool isForPlayer;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}
