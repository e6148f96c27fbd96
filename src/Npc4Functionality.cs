/*
 * Spawns Worm clones as kill targets when Objective runs, one per KillEnemyQuest.targetCount. Each
 * is placed at a random offset from this NPC and its QuestTarget records this NPC and the quest
 * id.
 */
using UnityEngine;

public class Npc4Functionality : NpcFunctionalityBase
{
	public Worm objectivePrefab = null;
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
				Worm item = Instantiate(objectivePrefab) as Worm;
				
				// With int arguments Random.Range never returns the maximum, so the x offset is
				// -10..9 and the y offset -2..1; depth matches the NPC.
				item.transform.position = new Vector3(transform.position.x + Random.Range(-10, 10), transform.position.y + Random.Range(-2, 2), transform.position.z);
				
				item.GetComponent<QuestTarget>().associatedNpc = gameObject;
				item.GetComponent<QuestTarget>().associatedQuestId = GetComponent<KillEnemyQuest>().questId;
			}
		}
		
		spawnOnce = true;
	}
}
