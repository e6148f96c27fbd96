using UnityEngine;

public class NpcQuestBase : MonoBehaviour
{
    public int questId;
    public bool inProgress;
    public int targetCount;
    public string questSummary = "Delete 3 files.";

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void Completed()
    {

    }

    /// <summary>
    /// Registers this quest on the player with a count of zero. QuestTarget.OnDestroy raises that
    /// count for entries matching both npc and questId.
    /// </summary>
    public void Acquired()
    {
        inProgress = true;
        Player.Quest q = new Player.Quest();
        q.npc = gameObject;
        q.questId = questId;
        q.quest = this;
        q.count = 0;
        
        Debug.Log("Quest added.");
        // The quest is added before Objective runs. GetComponent must find an NpcFunctionalityBase
        // on this object, or the call throws.
        Player.Instance.quests.Add(q);

        //start quest in npc
        gameObject.GetComponent<NpcFunctionalityBase>().Objective();
    }
}
