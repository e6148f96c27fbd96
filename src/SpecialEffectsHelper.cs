using UnityEngine;


public class SpecialEffectsHelper : MonoBehaviour
{
	public static SpecialEffectsHelper Instance;
	
	public ParticleSystem explosionEffect;
	
	/// <summary>
	/// As with the sound helper, a second instance logs an error and then replaces Instance.
	/// </summary>
	void Awake()
	{
		// Set the singleton
		if(Instance != null)
		{
			Debug.LogError("Multiple instances of SpecialEffectsHelper");
		}
		
		Instance = this;
	}
	
	public void Explosion(Vector3 position)
	{
		instantiate(explosionEffect,position);
	}
	
	private ParticleSystem instantiate(ParticleSystem prefab, Vector3 position)
	{
		ParticleSystem newParticleSystem = Instantiate(prefab,position, Quaternion.identity) as ParticleSystem;

		// Make sure it will be destroyed
		Destroy(newParticleSystem.gameObject,newParticleSystem.startLifetime);
		
		return newParticleSystem;
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
