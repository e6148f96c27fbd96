using UnityEngine;

public class ItemScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        // Only an object named exactly Player collects the item. The counter is bumped before the
        // item is destroyed.
        if(other.gameObject.name =="Player")
        {
            Debug.Log("Item pickup");
            Player.Instance.collectedItems++;
            Destroy(this.gameObject);
        }
    }
}
