/*
 * Marks an object as an objective of one NPC's quest. When the object is destroyed, it advances
 * the count of the matching quests on the player.
 */
using UnityEngine;

public class QuestTarget : MonoBehaviour
{
    public GameObject associatedNpc;
    public int associatedQuestId;

    void Start()
    {
    }

    void Update()
    {
    }

    private void OnDestroy()
    {
        for (int i = 0; i < Player.Instance.quests.Count; i ++)
        {
            // Entries must match on both the NPC object and the quest id. Every matching entry is
            // incremented, so duplicate entries each gain one.
            if (Player.Instance.quests[i].npc == associatedNpc && Player.Instance.quests[i].questId == associatedQuestId)
            {
                Player.Instance.quests[i].count++;
                Debug.Log("Killed objective");
                Debug.Log("Have killed " + Player.Instance.quests[i].count + " of this objective.");
            }
        }
    }
}
