/*
 * Places its object at a given point on dialogueStart, and finish returns it to the position
 * recorded in Start.
 */
using UnityEngine;

public class DialogueNodeBIT : MonoBehaviour {
	public Vector3 lastPos;
	void Start()
	{
		lastPos = this.transform.position;
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void dialogueStart(Vector3 pos){
		this.transform.position = pos;
	}

	public void finish(){
		this.transform.position = lastPos;
	}
}
