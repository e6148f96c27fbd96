using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class QuestLog : MonoBehaviour {


	/// <summary>
	/// Every run of 92 characters gets a line break after it, even in mid-word.
	/// </summary>
	private const int kMaxLineLength = 92;
	
	private static string kQuestIncompleteMessage = "Quest Incomplete";
	private static string kQuestCompleteMessage = "Quest Complete";
	

	public float textScrollSpeed = 7.0f;

	public Transform player;
	public GUIText talkTextGUI;
	public GUITexture[] textures;	
	public string[] talkLines;
	
	public bool isTalking = false;	
	public bool isQuestable = true;

	private bool isTextScrolling = false;
	
	private int currentLine = 0;

	//Player Script
	private Player thePlayer;
	public static bool playerTalking = false;
	
	// Use this for initialization
	void Start () 
	{
		//If this game object has a kill enemy quest
		if (gameObject.GetComponent<KillEnemyQuest>() != null)
		{
			//This object can give out quests
			isQuestable = true;
		}
		else
		{
			isQuestable = false;
		}
		//If the texture counter is less than the number of speaking lines report the error
		if (textures.Length < talkLines.Length) 
		{
			Debug.LogError("The number of textures must be equal to or greater than the number of talking lines.");
			return;
		}
		
		//Initialize all the textures
		for (int i = 0; i < textures.Length; i ++) 
		{
			textures[i].enabled = false;
		}
		
		//Change all of the player instances in the text
		for (int i = 0; i < talkLines.Length; i ++)
		{
			// The PLAYERNAME marker is replaced with the player's name before wrapping, so
			// wrapping counts the final text length.
			talkLines[i] = Regex.Replace(talkLines[i] , "PLAYERNAME", Player.playerName);
		}
		
		//Properly size the text to not cut off words on the screen
		for (int i = 0; i < talkLines.Length; i ++)
		{
			talkLines[i] = Regex.Replace(talkLines[i] , "(.{" + kMaxLineLength + "})", "$1" + System.Environment.NewLine);
		}
		
	}
	
	IEnumerator StartScrolling () 
	{
		//Declare variables
		isTextScrolling = true;
		// A skip or line change alters these flags, which stops the remaining characters of this
		// run from being added.
		int startLine = currentLine;
		string displayText = string.Empty;
		
		//For all the letters in the line
		for (int i = 0; i < talkLines[currentLine].Length; i ++) 
		{
			//If there is text scrolling on the screen and the current line is the starting line
			if (isTextScrolling && currentLine == startLine) 
			{
				//Add the letters to the display text
				displayText += talkLines[currentLine][i];
				//Put it in the gui
				talkTextGUI.text = displayText;
				//If this is the first line of the text
				if (currentLine == 0)
				{
					//Set the texture gui to be visible
					textures[currentLine].enabled = true;
				}
				//Else if the current line is less than the number of total lines
				else if (currentLine < talkLines.Length)
				{
					//Disable the previous images
					textures[currentLine - 1].enabled = false;
					//Enable the current images
					textures[currentLine].enabled = true;
				}
				//Delay according to the text scroll speed
				yield return new WaitForSeconds(textScrollSpeed / 100);
			}
		}
		
		isTextScrolling = false;
	}
	
	void ExitDialogue()
	{
		//Restart the line counter
		currentLine = 0;
		//Blank out the text being displayed
		talkTextGUI.text = string.Empty;
		//Let anyone else know that this game object has just stopped talking
		isTalking = false;
		isTextScrolling = false;
		//Initialize all the textures to not be shown
		for (int i = 0; i < textures.Length; i ++) 
		{
			textures[i].enabled = false;
		}
		
		// The player is disabled while talking and enabled again here, so every way out of
		// dialogue must come through this method.
		thePlayer.enabled = true;
		playerTalking = false;
	}
	
	// Update is called once per frame
	void Update () {
		//If the dude isn't talking already and J is pressed
		if (Input.GetKey(KeyCode.J) && isTalking == false) 
		{			
			Debug.LogError("J pressed");
			//Start talking to him
			isTalking = true;
			//Start on the first line of the dialogue
			currentLine = 0;
			//Get the player reference
			thePlayer = player.GetComponent<Player>();
			//Since we are already investigating the player here we need to disable it to stop
			//strange game behaviour
			thePlayer.enabled = false;
			
			string fullQuestList = string.Empty;
			for (int i = 0; i < Player.Instance.quests.Count; i ++)
			{
				fullQuestList = fullQuestList + Player.Instance.quests[i].quest.questSummary + "\n";
			}
			
			
			// The first line is replaced by the player's quest summaries, one per line, each time
			// dialogue opens.
			talkLines[0] = fullQuestList;

			StopAllCoroutines();
			StartCoroutine(StartScrolling());
			playerTalking = true;
		} 
		//If the dude is talking
		if (isTalking) 
		{
			// A quest in progress is checked every frame while talking, and a successful hand-in
			// turns the first line into the complete message.
			if (isQuestable && gameObject.GetComponent<KillEnemyQuest>().inProgress && gameObject.GetComponent<KillEnemyQuest>().TryToReturnQuest())
			{
				talkLines[0] = kQuestCompleteMessage;
			}
			//If I let go of the J button early
			if (Input.GetKeyUp(KeyCode.J) && isTalking == true) 
			{
				//Exit Talking to the guy
				ExitDialogue();
				return;
			} 
			//Otherwise if it is a left click mouse left up
			else if (Input.GetButtonUp("Fire1")) 
			{
				Debug.Log("Scrolling");
				//If the text is already scrolling
				if (isTextScrolling) 
				{
					//Stop Scrolling...Display all the text immediately
					talkTextGUI.text = talkLines[currentLine];
					isTextScrolling = false;
				} 
				else if (currentLine < talkLines.Length - 1)
				{
					Debug.Log("Line change");
					currentLine += 1;
					StopAllCoroutines();
					StartCoroutine(StartScrolling());
				}
				else
				{
					//Give the quest to the player (Can add conditional logic or state checks here)
					if (isQuestable && gameObject.GetComponent<KillEnemyQuest>().inProgress == false)
					{
						gameObject.GetComponent<KillEnemyQuest>().Acquired();
						// Once the quest is taken, this giver's lines shrink to a single
						// incomplete message for later talks.
						talkLines = new string[1]{kQuestIncompleteMessage};
					}
					//Close the dialogue
					ExitDialogue();
				}
			}
		}
	}
}
