/*
 * Quest component for an NPC that adds a completion flag to the base quest fields. Returning the
 * quest succeeds exactly when isCompleted is set, and Reset clears progress.
 */
using UnityEngine;

public class KillEnemyQuest : NpcQuestBase {

    int questIndex;
    public bool isCompleted;

    // Use this for initialization
    void Start () {

    
    }
    
    // Update is called once per frame
    void Update () {
    
    }

    public void SpawnEnemies() {
    }

    public bool TryToReturnQuest()  {
        Debug.Log("Trying to return quest: " + Player.Instance.enemiesKilled + " target: " + targetCount);
        if (isCompleted) {
            return true;
        }
        return false;
    }

    void OnTriggerStay2D(Collider2D other)  {
        if (other.gameObject.name == "Player")        {
        }
    }

    /// <summary>
    /// The kill and item counters live on the player, not on this quest, so the reset clears them
    /// for the player as a whole.
    /// </summary>
    public void Reset() {
        inProgress = false;
        targetCount = 0;
        Player.Instance.enemiesKilled = 0;
        Player.Instance.collectedItems = 0;
    }

}
