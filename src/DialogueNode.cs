/*
 * Moves its object to a given position on dialogueStart, and finish puts it back where it was at
 * Start.
 */
using UnityEngine;

public class DialogueNode : MonoBehaviour {
	public Vector3 lastPos;

	void Start()
	{
		lastPos = this.transform.position;
	}

	void Update () {
	}

	public void dialogueStart(Vector3 pos){
		this.transform.position = pos;
	}
	
	public void finish(){
		this.transform.position = lastPos;
	}
}
