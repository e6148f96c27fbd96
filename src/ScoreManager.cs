/*
 * Shows a score from 1 to 10 as a single number sprite on this object's SpriteRenderer.
 * UpdateScore loads the sprite for the given value from Resources and swaps it in. Any other
 * value, including 0, negatives or anything above 10, leaves the current sprite unchanged.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	/// <summary>
	/// Holds the sprite most recently loaded by UpdateScore.
	/// </summary>
	private Sprite curNumber;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Each value maps to the English word for it under a Resources folder, e.g. 3 loads
    /// "Textures/Numbers/three". The checks are separate ifs, but at most one can match because
    /// each tests a distinct value. If the asset is missing, Resources.Load returns null and the
    /// renderer is left with no sprite. The SpriteRenderer is looked up again on every call, so
    /// this object must carry one.
    /// </summary>
    public void UpdateScore(int currentScore )
    {
        if (currentScore == 1)
        {
            curNumber = (Sprite)Resources.Load("Textures/Numbers/one", typeof(Sprite));
            gameObject.GetComponent<SpriteRenderer>().sprite = curNumber;
        }
        if (currentScore == 2)
        {
            curNumber = (Sprite)Resources.Load("Textures/Numbers/two", typeof(Sprite));
            gameObject.GetComponent<SpriteRenderer>().sprite = curNumber;
        }
        if (currentScore == 3)
        {
            curNumber = (Sprite)Resources.Load("Textures/Numbers/three", typeof(Sprite));
            gameObject.GetComponent<SpriteRenderer>().sprite = curNumber;
        }
        if (currentScore == 4)
        {
            curNumber = (Sprite)Resources.Load("Textures/Numbers/four", typeof(Sprite));
            gameObject.GetComponent<SpriteRenderer>().sprite = curNumber;
        }
        if (currentScore == 5)
        {
            curNumber = (Sprite)Resources.Load("Textures/Numbers/five", typeof(Sprite));
            gameObject.GetComponent<SpriteRenderer>().sprite = curNumber;
        }
        if (currentScore == 6)
        {
            curNumber = (Sprite)Resources.Load("Textures/Numbers/six", typeof(Sprite));
            gameObject.GetComponent<SpriteRenderer>().sprite = curNumber;
        }
        if (currentScore == 7)
        {
            curNumber = (Sprite)Resources.Load("Textures/Numbers/seven", typeof(Sprite));
            gameObject.GetComponent<SpriteRenderer>().sprite = curNumber;
        }
        if (currentScore == 8)
        {
            curNumber = (Sprite)Resources.Load("Textures/Numbers/eight", typeof(Sprite));
            gameObject.GetComponent<SpriteRenderer>().sprite = curNumber;
        }
        if (currentScore == 9)
        {
            curNumber = (Sprite)Resources.Load("Textures/Numbers/nine", typeof(Sprite));
            gameObject.GetComponent<SpriteRenderer>().sprite = curNumber;
        }
        if (currentScore == 10)
        {
            curNumber = (Sprite)Resources.Load("Textures/Numbers/ten", typeof(Sprite));
            gameObject.GetComponent<SpriteRenderer>().sprite = curNumber;
        }
    }
}
