using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

/// <summary>
/// Scrolling NPC dialogue; it can also act as a quest giver when a KillEnemyQuest sits on the same
/// object.
/// </summary>
public class BitPetDialogue : MonoBehaviour {

	/* Lines longer than kMaxLineLength characters are wrapped onto a new line.
	 */
	private const int kMaxLineLength = 92;
	
	public Transform player;
	public GUIText talkTextGUI;
	public GUITexture[] textures;
	public float textScrollSpeed = 7.0f;
	public string[] talkLines;
	public bool isTalking;
	private bool isTextScrolling;
	private int currentLine;
	private Player thePlayer; // will disable the player movement script while talking
	public static bool playerTalking;

	/* This script can be used on any NPC not just the LeadCast, this is used to assign quests to
	 * the NPC, essentially turning them into QuestGiver NPCs
	 */
	public bool isQuestable = true;

	// Use this for initialization
	void Start () {
		// The inspector value of isQuestable is overwritten: only the presence of KillEnemyQuest
		// decides it.
		if (this.gameObject.GetComponent<KillEnemyQuest>() != null) {
			isQuestable = true;
		} else {
			isQuestable = false;
		}

		// Each line i shows textures[i], so there must be at least as many textures as lines;
		// otherwise setup stops here.
		if (textures.Length < talkLines.Length) {
			Debug.LogError ("The number of textures must be equal to or greater than the number of talking lines.");
			return;
		}

		for (int i = 0; i < textures.Length; i++) {
			textures[i].enabled = false;
		}
		for (int i = 0; i < talkLines.Length; i++) {//change name to the one used in game
			// The name is inserted before wrapping, so a long name is counted in the 92-character
			// limit.
			talkLines[i] = Regex.Replace(talkLines[i], "PLAYERNAME", Player.playerName);
		}
		for (int i = 0; i < talkLines.Length; i++) {
			// Adds a newline after every run of 92 characters, for example 200 characters become
			// 92 + 92 + 16 across three rows.
			talkLines[i] = Regex.Replace(talkLines[i], "(.{" + kMaxLineLength + "})", "$1" + System.Environment.NewLine);
		}
	}

	// Note: this event triggers two instances in a single interaction for some reason
	void OnTriggerStay2D (Collider2D other) {
		// The !isTalking check keeps a held Space from restarting the conversation while it is
		// already open.
		if (other.name == "Player" && !isTalking && Input.GetKey(KeyCode.Space)) {
			Debug.Log ("HitPlayer");
			isTalking = true;
			currentLine = 0;
			thePlayer = player.GetComponent<Player> ();
			// Disabling the Player component stops movement until ExitDialogue enables it again.
			thePlayer.enabled = false;
			StopAllCoroutines ();
			StartCoroutine (StartScrolling ());
			playerTalking = true;
		}
	}

	IEnumerator StartScrolling () {
		isTextScrolling = true;
		// A coroutine left over from an earlier line stops printing once currentLine no longer
		// matches startLine.
		int startLine = currentLine; // hax to prevent potential bug where multiple coroutines stack up
		
		string displayText = string.Empty;
		
		for (int index = 0; index < talkLines[currentLine].Length; index++) {
			
			// Prints line character by character
			if(isTextScrolling && currentLine == startLine) {
				displayText += talkLines[currentLine][index];
				talkTextGUI.text = displayText;
				
				// Turn on dialogue box graphics
				if (currentLine == 0)
				{
					textures[currentLine].enabled = true;
				}
				else if (0 < currentLine && currentLine < talkLines.Length)
				{
					// Hides the previous line's box texture and shows the current one.
					textures[currentLine - 1].enabled = false;
					textures[currentLine].enabled = true;
				}
				// Delay per character is textScrollSpeed/100 seconds: 7 gives 0.07 s.
				yield return new WaitForSeconds(textScrollSpeed/100);
			}
		}
		isTextScrolling = false;
	}
	
	private void ExitDialogue()
	{
		currentLine = 0;
		talkTextGUI.text = string.Empty;
		isTalking = false;
		isTextScrolling = false;
		// Exit dialogue, so turn off dialogue box graphics
		for (int index = 0; index < textures.Length; index++)
		{
			textures[index].enabled = false;
		}

		thePlayer.enabled = true;
		playerTalking = false;
	}
	
	private static string kQuestIncompleteMessage = "Quest Incomplete";
	private static string kQuestCompleteMessage = "Quest Complete";

	void Update () {
		if (isTalking) {
			// Replaces the first line with the completion message once the quest can be turned in.
			if (isQuestable &&
			    gameObject.GetComponent<KillEnemyQuest>().inProgress &&
			    gameObject.GetComponent<KillEnemyQuest>().TryToReturnQuest())
			{
				talkLines[0] = kQuestCompleteMessage;
			}
			
			// End talk if 'E' key is pressed
			if (Input.GetKeyUp(KeyCode.E)) {
				ExitDialogue();
				return;
			}
			
			// Advance current line of dialogue if mouse 1 is pressed
			if (Input.GetButtonUp("Fire1"))
			{
				Debug.Log("Scrolling");
				if(isTextScrolling)
				{
					// The first click during scrolling shows the whole line at once; the next
					// click moves on.
					talkTextGUI.text = talkLines[currentLine];
					isTextScrolling = false;
				}
				else if(currentLine < talkLines.Length - 1)
				{
					Debug.Log("Line change");
					currentLine++;
					StopAllCoroutines();
					StartCoroutine(StartScrolling());
				}
				// At end of talk, so exit dialogue
				else
				{
					// Finishing the last line hands out the quest once, and later talks show only
					// the incomplete message.
					if (isQuestable && !gameObject.GetComponent<KillEnemyQuest>().inProgress) {
						gameObject.GetComponent<KillEnemyQuest>().Acquired();
						talkLines = new string[] {kQuestIncompleteMessage};
					} else {
						//no quest for you
					}
					ExitDialogue();
				}
			}
		}
	}
}
