/*
 * Spawns targetCount copies of a generic prefab near this NPC when Objective is called. Each lands
 * at a random integer offset and has its QuestTarget tied to this NPC and the KillEnemyQuest id.
 */
using UnityEngine;

public class NpcSpawnNearFunctionality : NpcFunctionalityBase
{
	public GameObject objectivePrefab = null;
	private bool spawnOnce = false;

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
				
				// Offsets come from integer Random.Range, so x shifts by -10 to 9 and y by -2 to
				// 1.
				item.transform.position = new Vector3(transform.position.x + Random.Range(-10, 10), transform.position.y + Random.Range(-2, 2), transform.position.z);
				item.GetComponent<QuestTarget>().associatedNpc = gameObject;
				item.GetComponent<QuestTarget>().associatedQuestId = GetComponent<KillEnemyQuest>().questId;
			}
		}

		spawnOnce = true;
	}
}
