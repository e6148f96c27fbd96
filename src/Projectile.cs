using UnityEngine;

public class Projectile : MonoBehaviour {
	
	public int Damage
	{
		get;
		set;
	}
	
	public bool isEnemy;
 	private float speed = 7.5f;
	public float fallOffDistance = 1000f;
	private float totalDistanceTraveled = 0f;
	// Use this for initialization
	void Start () 
	{
	}

	void Update () 
	{
		//If the projectile is off of the screen
		if (!renderer.isVisible)
		{
			//Destroy it to save resources
			Destroy(gameObject);
		}
		//Projectile is defined as always moving towards its up vector
		Vector3 curPosition = transform.position;
		// Movement follows the up vector, so SetForwardDirection decides the heading; at 7.5 units
		// per second a 1000 fall-off distance is about 133 seconds.
		transform.position += speed * Time.smoothDeltaTime * transform.up;
		totalDistanceTraveled += Vector3.Distance(curPosition, transform.position);
		
		//If the projectile has traveled farther without hitting anything then needed
		if (totalDistanceTraveled >= fallOffDistance)
		{
			//It should be destroyed
			Destroy(this.gameObject);
		}
		
	}
	
	public void SetForwardDirection(Vector3 f)
	{
		transform.up = f;
	}
}
