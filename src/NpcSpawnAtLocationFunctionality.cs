/*
 * Spawns targetCount copies of any prefab onto one fixed spawn point when Objective is called.
 * Each clone's QuestTarget gets this NPC and the KillEnemyQuest id.
 */
using UnityEngine;

public class NpcSpawnAtLocationFunctionality : NpcFunctionalityBase
{
	public GameObject objectivePrefab = null;
	public Transform spawnLocation = null;
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	public override void Objective()
	{
		for(int i = 0; i < GetComponent<KillEnemyQuest>().targetCount; ++i)
		{
			if(objectivePrefab != null)
			{
				GameObject item = Instantiate(objectivePrefab) as GameObject;
				
				// All clones share this exact position; spawnLocation must be assigned, and the
				// prefab must carry a QuestTarget.
				item.transform.position = spawnLocation.position;
				item.GetComponent<QuestTarget>().associatedNpc = gameObject;
				item.GetComponent<QuestTarget>().associatedQuestId = GetComponent<KillEnemyQuest>().questId;
			}
		}
	}
}
