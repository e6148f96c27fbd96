using System.Collections;
using System.Text.RegularExpressions;

using UnityEngine;

/// <summary>
/// Shows talkLines one letter at a time while the player stands in the trigger, and hands out or
/// returns the quest at the end.
/// </summary>
public class NpcDialogue : MonoBehaviour {
	public Transform player;
	public GUIText talkTextGUI;
	public GUITexture[] textures;
	public string[] talkLines;
	public float textScrollSpeed = 7.0f;
	public bool isTalking = false;
	public bool isQuestable = true;
	private bool isTextScrolling = false;
	private int currentLine= 0;
	private Player thePlayer = null;
	public static bool playerTalking = false;

	private const int kMaxLineLength = 92;
	private static string kQuestIncompleteMessage = "Quest Incomplete";
	private static string kQuestCompleteMessage = "Quest Complete";

	void Start () {
		if(GetComponent<KillEnemyQuest>() != null)
		{
			isQuestable = true;
		}
		else
		{
			isQuestable = false;
		}

		// textures is indexed by line number, so it needs at least one entry per line.
		if (textures.Length < talkLines.Length){ //Check that all textures have been supplied, if not then log an error
			Debug.LogError("The number of textures must be equal to or greater than the number of talking lines.");
			return;
		}
		else {//Otherwise disable all textures
			for (int i = 0; i < textures.Length; i++){
				textures[i].enabled = false;
			}
		}

		// Replace PLAYERNAME with the player's name.
		for (int i = 0; i < talkLines.Length; ++i)
		{
			// Runs once in Start, so a name change after this is not reflected.
			talkLines[i] = Regex.Replace(talkLines[i], "PLAYERNAME", Player.playerName);
		}

		// Wrap the dialogue so it takes up multiple lines.
		for (int i = 0; i < talkLines.Length; ++i)
		{
			// Inserts a newline after every full run of 92 characters; a 200-character line
			// becomes 92, 92, 16. Words can be split mid-way.
			talkLines[i] = Regex.Replace(talkLines[i], "(.{" + kMaxLineLength + "})", "$1" + System.Environment.NewLine);
		}
	}

	void OnTriggerStay2D(Collider2D other){//On collision come here:D
		// Matched by object name, so the player object must be named exactly "Player".
		if (other.name == "Player"){ //If the object I hit is the player:
			if (!isTalking && Input.GetKey (KeyCode.E)){//If not already talking and the 'e' key is pressed:

				Debug.Log("HitPlayer");
				isTalking = true;//Set bool isTalking to true 
				currentLine = 0;
				thePlayer = player.GetComponent<Player>();
				thePlayer.enabled = false;//disable the player controller
				StopAllCoroutines();
				StartCoroutine(StartScrolling());//start the coroutine StartScrolling
				// Static flag shared by all NPCs so other scripts can tell any dialogue is open.
				playerTalking = true;
			}
		}
	}
	
	IEnumerator StartScrolling(){
		isTextScrolling = true;
			// The loop stops if the line changes or scrolling is cut short, so an old coroutine
			// cannot keep writing over a newer line.
			int startLine = currentLine;
			string displayText = string.Empty;
			for (int r = 0; r < talkLines[currentLine].Length && isTextScrolling && currentLine == startLine; r++){
				displayText += talkLines [currentLine][r];//add one letter to the text string
				talkTextGUI.text = displayText;
				
				if (currentLine == 0)
				{
					textures[currentLine].enabled = true;
				} else if (currentLine < talkLines.Length)//When you change lines swap out the textures
				{
					textures[currentLine - 1].enabled = false;
					textures[currentLine].enabled = true;
				}

				// textScrollSpeed is in hundredths of a second per letter: 7 gives 0.07 s.
				yield return new WaitForSeconds (textScrollSpeed/100);//wait for the time to show the next letter
			}
		isTextScrolling = false;
	}

	private void ExitDialogue()
	{
		currentLine = 0;
		talkTextGUI.text = string.Empty;//set the text to blank
		isTalking = false;//set talking to false
		isTextScrolling = false;//stop scrolling
			
		for (int i = 0; i < textures.Length; i++){//turn off all the textures
			textures[i].enabled = false;
		}
		thePlayer.enabled = true;//turn the player control back on
		playerTalking = false;
	}

	void Update()
	{
		if(isTalking) 
		{
			if(isQuestable)
			{
				// Checked every frame while talking, so an in-progress quest is returned as soon
				// as the player opens dialogue.
				if(gameObject.GetComponent<KillEnemyQuest>().inProgress)
				{
					if(gameObject.GetComponent<KillEnemyQuest>().TryToReturnQuest())
					{
						// Set the complete quest message
						talkLines[0] = kQuestCompleteMessage;
					}
				}
			}

			// Space is held-down, End is on release, so either closes the dialogue immediately.
			if(Input.GetKeyUp(KeyCode.End)||Input.GetKey(KeyCode.Space))
			{
				ExitDialogue();
			}
			else if (Input.GetButtonUp("Fire1"))//if the fire button is pressed
			{
				Debug.Log ("Scrolling");
				if (isTextScrolling)//if the text is scrolling
				{
					// First press skips to the full line; a second press advances.
					talkTextGUI.text = talkLines[currentLine];//set the text on the screen to the current line
					isTextScrolling = false;//set scrolling to false
				}
				else if (currentLine < talkLines.Length - 1)//else is there are more lines
				{
					Debug.Log ("Line change");
					currentLine++;//incriment to the next line
					StopAllCoroutines();
					StartCoroutine(StartScrolling());//start the coroutine for the next line
				}
				else//if there are no more lines
				{					
					if(isQuestable)
					{
						// Taking the quest replaces the whole dialogue with one line, so later
						// talks only show the quest status.
						if(gameObject.GetComponent<KillEnemyQuest>().inProgress == false)
						{
							// If the dialog is of type request and the npc has a quest
							gameObject.GetComponent<KillEnemyQuest>().Acquired();

							// Set the incomplete quest message
							talkLines = new string[1];
							talkLines[0] = kQuestIncompleteMessage;
						}
					}
					ExitDialogue();
				}
			}
		}
	}
}
