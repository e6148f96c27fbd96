using UnityEngine;

public class ProgressBar : MonoBehaviour
{
	public float barDisplay; //current progress
	public Vector2 pos = new Vector2(20,40);
	public Vector2 size = new Vector2(60,20);
	public Texture2D healthSkin;
	public float maximum = 100;

	private SpriteRenderer health;
	private Vector3 healthScale;
	
	private static float healthBarNormalizedXPosition = 0.01f;
	private static float healthBarNormalizedYPosition = 0.01f;
	private static float healthBarNormalizedWidth = 0.24f;
	private static float healthBarNormalizedHeight = 0.08f;
	
	void Awake () 
	{
		// Looks up the child sprite named HealthMeter and keeps its starting scale, which is the
		// full-health width used later.
		for (int i = 0; i < GetComponentsInChildren<SpriteRenderer>().Length; i++)
		{
			if (GetComponentsInChildren<SpriteRenderer>()[i].name =="HealthMeter")
			{
				health = GetComponentsInChildren<SpriteRenderer>()[i];
				healthScale = health.transform.localScale;
				break;
			}
		}
	}
	
	void Update()
	{
	}

	void OnGUI()
	{
		float currHitPoints = 0;
		float totalHitPoints = 0;
		// Any parent named Player without an Enemy reads the Health component; every other parent
		// must carry an Enemy, or the else branch reads from null.
		Enemy enemy = transform.parent.gameObject.GetComponent<Enemy>();
		if ((transform.parent.name == "Player") && (enemy == null))
		{
			currHitPoints = transform.parent.gameObject.GetComponent<Health>().CurHitPoints;
			totalHitPoints = transform.parent.gameObject.GetComponent<Health>().TotalHitPoints;
		}
		else
		{
			currHitPoints = enemy.CurHitPoints;
			totalHitPoints = enemy.TotalHitPoints;
		}
		
		//This is the magical that will cause the leftover health to fill with an interpolation between the colors
		float healthCovered = currHitPoints / totalHitPoints;
		health.material.color = Color.Lerp(Color.blue, Color.red, 1 - healthCovered);
		
		//This is the calculation that will allow the frame to match the camera regardless of the screen resolution
		//To test move Camera.main.pixelWidth to be pixelWidth and the frame will break on different resolutions
		//the normalized constructs are just 0-1 and the normalized dimensions are what fraction of the screen I want the healthbar to take up
		if (transform.parent.name == "Player")
		{
			// Shrinking the sprite's x scale by the ratio makes the world-space bar match the
			// remaining health, for example half scale at 50 of 100.
			health.transform.localScale = new Vector3(healthScale.x * healthCovered, 1, 1);
			GUI.color = Color.gray;
			// Position and size come from viewport fractions, so the frame covers 24% by 8% of the
			// camera in pixels at any resolution.
			Vector3 topLeftScreenPosition = Camera.main.ViewportToScreenPoint(new Vector3(healthBarNormalizedXPosition, healthBarNormalizedYPosition, 0.0f));
			Rect frameRect = new Rect(topLeftScreenPosition.x, topLeftScreenPosition.y, Camera.main.pixelWidth * healthBarNormalizedWidth, 
				Camera.main.pixelHeight * healthBarNormalizedHeight);
			GUI.color = Color.white;
			frameRect.width = Camera.main.pixelWidth * healthBarNormalizedWidth;
			GUI.DrawTexture(frameRect, healthSkin);
			
			GUI.color = health.material.color;
			// The fill is inset inside the frame: moved down 10% of its height and right 3 pixels,
			// cut to 73% of the frame width, then scaled by the health ratio.
			frameRect.y += frameRect.height * 0.1f;
			frameRect.x += 3f;
			frameRect.width *= 0.73f;
			frameRect.width *= healthCovered;
			frameRect.height *= 0.8f;
			GUI.DrawTexture(frameRect, health.sprite.texture);
		}
		else
		{
			health.transform.localScale = new Vector3(healthScale.x * healthCovered, 1, 1);
		}
	}
	
	public void Increase()
	{
	}
	
	public void Decrease()
	{
		barDisplay = Mathf.Max(barDisplay - 1, 0);
	}
	
	void Start()
	{
	}
}
