/*
 * Spawns targetCount Spyware copies around this NPC when the quest objective starts, tagging each
 * with this NPC and the quest's id.
 */
using UnityEngine;

public class Npc2Functionality : NpcFunctionalityBase
{
    public Spyware objectivePrefab;
    private bool spawnOnce = false;
    // Use this for initialization
    void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
      
	}

    public override void Objective()
    {
        // The count and the quest id both come from the KillEnemyQuest on this same object.
        for (int i = 0; i < GetComponent<KillEnemyQuest>().targetCount; ++i)
        {
            if (objectivePrefab != null)
            {
                Spyware temp = Instantiate(objectivePrefab) as Spyware;
                // The offsets are whole numbers from -10 to 9 on x and from -2 to 1 on y, because
                // the int form of Random.Range excludes its maximum.
                temp.transform.position = new Vector3(transform.position.x + Random.Range(-10, 10), transform.position.y + Random.Range(-2, 2), transform.position.z);
                temp.GetComponent<QuestTarget>().associatedNpc = gameObject;
                temp.GetComponent<QuestTarget>().associatedQuestId = GetComponent<KillEnemyQuest>().questId;
            }  
            
        }
        spawnOnce = true;
    }
}
