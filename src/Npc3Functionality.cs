/*
 * Spawns a kill quest's targets when Objective is called. It makes one Trojan clone per
 * targetCount on this NPC's KillEnemyQuest, scatters each around the NPC, and tags its QuestTarget
 * with this NPC and the quest's id.
 */
using UnityEngine;

public class Npc3Functionality : NpcFunctionalityBase
{
	public Trojan objectivePrefab = null;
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
				Trojan item = Instantiate(objectivePrefab) as Trojan;
				
				// Integer Random.Range excludes its maximum, so each clone lands -10 to 9 units
				// off in x and -2 to 1 in y, at the NPC's z.
				item.transform.position = new Vector3(transform.position.x + Random.Range(-10, 10), transform.position.y + Random.Range(-2, 2), transform.position.z);

				item.GetComponent<QuestTarget>().associatedNpc = gameObject;
				item.GetComponent<QuestTarget>().associatedQuestId = GetComponent<KillEnemyQuest>().questId;
			}
		}

		spawnOnce = true;
	}
}
