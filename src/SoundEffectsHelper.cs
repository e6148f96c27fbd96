using UnityEngine;


/// <summary>
/// Central place for one-shot sounds. Callers reach it through Instance, so it must exist and have
/// run Awake before any Make*Sound call.
/// </summary>
public class SoundEffectsHelper : MonoBehaviour
{
	// Setup an instance variable that other classes can use
	public static SoundEffectsHelper Instance;
	
	// Set these in the inspector with the audio clips
	public AudioClip explosionSound;
	public AudioClip fireSound;
	public AudioClip hitSound;
	public AudioClip locationChangeSound;
	public AudioClip playerDeathSound;
    public AudioClip enemyFireSound;
	public AudioClip pickupSound;
	public AudioClip questCompletedSound;
	public AudioClip shieldHitSound;
    public AudioClip buttonHoverSound;
    public AudioClip buttonClickSound;
    public AudioClip startSound;


    /// <summary>
    /// A duplicate only logs an error. Instance is still overwritten, so the last object to run
    /// Awake is the one every caller uses.
    /// </summary>
    void Awake()
	{
		// Set this up as the single instance of SoundEffectsHelper
		// (There should never be more than one instance)
		if(Instance != null)
		{
			Debug.LogError("Multiple instances of SoundEffectsHelper");
		}
		
		Instance = this;
	}
	
	// ************************************
	// Make*Sound methods
	// These are convenient methods for other classes to use to make sounds
	// They setup the audio clip to be played and then call MakeSound
	// ************************************
	
	public void MakeExplosionSound()
	{
		MakeSound(explosionSound);
	}
	
	public void MakeFireSound()
	{
		MakeSound(fireSound);
	}
	
	public void MakeHitSound()
	{
		MakeSound(hitSound);
	}

    public void MakeEnemyFireSound()
    {
        MakeSound(enemyFireSound);
    }
	
	public void MakeLocationChangeSound()
	{
		MakeSound(locationChangeSound);
	}
	
	public void MakePlayerDeathSound()
	{
		MakeSound(playerDeathSound);
	}
	
	public void MakePickupSound()
	{
		MakeSound(pickupSound);
	}
	
	public void MakeQuestCompletedSound()
	{
		MakeSound(questCompletedSound);
	}

	public void MakeShieldHitSound()
	{
		MakeSound(shieldHitSound);
	}
    
    public void MakeButtonHoverSound()
    {
        MakeSound(buttonHoverSound);
    }
    
    public void MakeButtonClickSound()
    {
        MakeSound(buttonClickSound);
    }
    
    /// <summary>
    /// Plays startSound. The method name and the field name differ.
    /// </summary>
    public void MakeStartButtonSound()
    {
        MakeSound(startSound);
    }

    // ************************************
	// End MakeSound Methods
	// ************************************
	
	/// <summary>
	/// Play a given sound
	/// </summary>
	/// <param name="originalClip"></param>
	private void MakeSound(AudioClip originalClip)
	{
		// As it is not 3D audio clip, position doesn't matter.
		AudioSource.PlayClipAtPoint(originalClip,transform.position);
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
