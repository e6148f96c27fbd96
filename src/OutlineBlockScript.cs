/*
 * Keeps every started outline block in one static list. A block named OutlineBlock counts as
 * filled once another collider stays on its position, and that collider is then switched off.
 */
using UnityEngine;
using System.Collections.Generic;

public class OutlineBlockScript : MonoBehaviour
{
	/// <summary>
	/// Created by the first block's Start and shared by all blocks; each block removes itself in
	/// OnDestroy.
	/// </summary>
	public static List<OutlineBlockScript> outlineBlocks = null;
	public bool isABlockInPlace;

	void Start()
	{
		if(outlineBlocks == null)
		{
			outlineBlocks = new List<OutlineBlockScript>();
		}
		outlineBlocks.Add(this);
	}
	
	void OnDestroy()
	{
		outlineBlocks.Remove(this);
	}
	
	void Update()
	{
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{

	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(isABlockInPlace == false)
		{
			if(name == "OutlineBlock")
			{
				// Absolute values are compared within 0.001, so mirrored positions such as x=2 and
				// x=-2 also match.
				if(Mathf.Abs(Mathf.Abs(other.gameObject.transform.position.x) - Mathf.Abs(transform.position.x)) < .001f)
				{
					if(Mathf.Abs(Mathf.Abs(other.gameObject.transform.position.y) - Mathf.Abs(transform.position.y)) < .001f)
					{
						// Turning off the other collider ends its trigger contact, and the flag
						// stops this block taking a second one.
						other.gameObject.collider2D.enabled = false;
						isABlockInPlace = true;
					}
				}
			}
		}
	}	
}
