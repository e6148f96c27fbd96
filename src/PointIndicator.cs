using UnityEngine;

public class PointIndicator : MonoBehaviour 
{
	public Color color;
	public float scrollSpeed = 0.05f;
	public float duration = 1.5f;
	public float alpha = 1.0f;
	private float verticalRise;
	
	// Stores the location in 3D space to watch
	private Vector3 originalWorldPosition = Vector3.zero; 

	/// <summary>
	/// The world position is captured once, so the text keeps tracking that spot as the camera
	/// moves, and the z of 5 keeps it in front for GUIText drawing.
	/// </summary>
	void Start()
	{
		// Store the position when this object is created
		originalWorldPosition = transform.position;
		
		// Convert a 3D world position to 2D screen position
		Vector3 viewportPosition = Camera.main.WorldToViewportPoint(originalWorldPosition);
		
		// Set this projected position
		transform.position = new Vector3(viewportPosition.x, viewportPosition.y, 5.0f);	
		
		// Change the gui color
		guiText.material.color = color;
	}
	
	void Update()
	{
		// If the text has not become completely transparent
		if (alpha > 0.001f)
		{
			// Project the original 3D position into Viewport for drawing.
			Vector3 viewportPosition = Camera.main.WorldToViewportPoint(originalWorldPosition);
			
			// Set the new 2D position after having performed its move
			transform.position = new Vector3(viewportPosition.x, viewportPosition.y + verticalRise, 5);
			// The rise grows after the position is set, so the first frame draws at the original
			// spot; at 0.05 per second it climbs a twentieth of the screen height each second.
			verticalRise += scrollSpeed * Time.smoothDeltaTime;
			
			// Make the text slowly vanish.
			alpha -= (Time.smoothDeltaTime / duration);
			
			color.a = alpha;
			
			guiText.material.color = color;
		}
		else //Destroy the text mesh object itself.
		{
			Destroy(gameObject);
		}
	}
}
