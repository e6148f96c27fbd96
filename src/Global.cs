/*
 * Holds one shared instance that sorts tagged spawn points into player and enemy lists, spawns
 * floating damage numbers, and swaps the background music between the main and boss clips when
 * isOnBoss changes.
 */
using System.Collections.Generic;
using UnityEngine;
public class Global : MonoBehaviour
{
	public static Global Instance;

	public GameObject pointPrefab;

	public AudioClip bossMusic;
	public AudioClip mainMusic;

	public bool isOnBoss;
	public bool isBossMusicPlaying;

	public List<GameObject> playerSpawnLocations = new List<GameObject>();
	public List<GameObject> enemySpawnLocations = new List<GameObject>();

	public void SpawnPoint(int points, Vector3 position)
	{
		GameObject pointInstance = (GameObject) Instantiate(pointPrefab, position, Quaternion.identity);
		// The point prefab must carry a GUIText, whose text is set to the amount.
		pointInstance.guiText.text = points.ToString();
		
	}

	// Use this for initialization
	void Start () {
		// Only the first Global to start becomes Instance and fills the lists; any later one keeps
		// empty lists.
		if(Instance == null)
		{
			Instance = this;
			GameObject[] spawns = GameObject.FindGameObjectsWithTag("SpawnLocation");
			foreach(GameObject spawn in spawns)
			{
				// Every object tagged SpawnLocation must carry a SpawnLocationScript.
				if (spawn.GetComponent<SpawnLocationScript>().isForPlayer)
				{
					playerSpawnLocations.Add(spawn);
				}
				else
				{
					enemySpawnLocations.Add(spawn);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// isBossMusicPlaying records which clip is loaded, so the clip is swapped once per change
		// of isOnBoss rather than on every frame.
		if (isOnBoss && isBossMusicPlaying == false)
		{
			AudioSource audioSource = GetComponent<AudioSource>();
			audioSource.Stop();
			audioSource.clip = bossMusic;
			audioSource.Play();
			isBossMusicPlaying = true;
		}
		else if (isOnBoss == false && isBossMusicPlaying)
		{
			AudioSource audioSource = GetComponent<AudioSource>();
			audioSource.Stop();
			audioSource.clip = mainMusic;
			audioSource.Play();
			isBossMusicPlaying = false;
		}
	}
}
