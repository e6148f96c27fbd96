/*
 * Alternates the object's material colour between blinkColor and its starting colour, holding each
 * for blinkRate seconds.
 */
using UnityEngine;

public class Flash : MonoBehaviour {
	
	public float blinkRate =1.0F;
	public Color blinkColor = Color.red;
	
	private float cooldown=0.0F;
	private Color originalColor = Color.white;
	private bool isBlinking = false;
	
	// Use this for initialization
	void Start () {
		// The starting colour is kept so that every second blink can restore it.
		originalColor = gameObject.renderer.material.color;
	}
	
	// Update is called once per frame
	void Update () {
		// The cooldown starts at zero, so the first frame switches straight to blinkColor.
		if(cooldown <= 0.0F){
			if(isBlinking == false){
				cooldown = blinkRate;
				gameObject.renderer.material.color = blinkColor;
				isBlinking = true;
			}else{
				cooldown = blinkRate;
				gameObject.renderer.material.color = originalColor;
				isBlinking = false;
			}
		}		
		cooldown-=Time.deltaTime;
	}
}
