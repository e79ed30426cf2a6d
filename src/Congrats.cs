using UnityEngine;

public class Congrats : MonoBehaviour
{
	public TextMesh text;
	public string playerName;
	public StartRoomTerminal terminalScript;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Copies the name from the start terminal every frame, so the text follows any later
		// change to it.
		playerName = terminalScript.playerName;
		
		// There are two spaces between the word and the name.
		text.text = "Congratulations  " + playerName + "!";
	}
}
