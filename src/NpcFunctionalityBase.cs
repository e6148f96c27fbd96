/*
 * Base NPC behaviour; Objective does nothing unless a subclass overrides it.
 */
using UnityEngine;

public class NpcFunctionalityBase : MonoBehaviour
{
	void Start()
	{
	
	}
	
	void Update()
	{
	
	}

	public virtual void Objective()
	{

	}
}
