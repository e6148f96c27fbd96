/*
 * Holds hit points for any object; for the object named Player it also handles death by counting
 * it, updating the on-screen counter, playing the death sound and respawning at the nearest player
 * spawn with full health.
 */
using UnityEngine;

public class Health : MonoBehaviour {
	
	public int TotalHitPoints = 3;
	public int CurHitPoints = 3;
	
	private int numberOfDeaths;
	
	void Start()
	{
		
	}
	void Awake()
	{
		
	}
	
	void Update()
	{
		// Only the object named Player is checked here; reaching zero does nothing for other
		// objects.
		if(this.gameObject.name =="Player" && CurHitPoints <= 0)
		{
			//Update death counter
			numberOfDeaths++;
			GameObject.Find ("DeathCounter").GetComponent<GUIText> ().text = "Deaths: " + numberOfDeaths;
			
			//reset player to the closest spawn location. Play sound for dying
			SoundEffectsHelper.Instance.MakePlayerDeathSound();
			// If no player spawns are listed, the position stays Vector3.zero and the player
			// respawns at the origin.
			Vector3 closestSpawn = Vector3.zero;
			float distance = float.MaxValue;
			Debug.Log ("Spawns: " + Global.Instance.playerSpawnLocations.Count);
			foreach(GameObject spawn in Global.Instance.playerSpawnLocations)
			{
				float tempDist = Vector3.Distance(Player.Instance.transform.position, spawn.transform.position);
				if(distance > tempDist)
				{
					distance = tempDist;
					closestSpawn = spawn.transform.position;
				}
				
			}

			// Restoring full health in the same frame keeps the death from being counted again on
			// the next frame.
			Player.Instance.GetComponent<Health>().CurHitPoints = Player.Instance.GetComponent<Health>().TotalHitPoints;
			Player.Instance.transform.position = closestSpawn;
		}
	}
}
