using System.Collections;
using UnityEngine;

/// <summary>
/// A terminal that the player opens with Action and types a password into. A correct password boots
/// the room, and a wrong one resets the terminal after a delay.
/// </summary>
public class PasswordTerminal : MonoBehaviour
{
	public GameObject screenOff;
	public GameObject screenOn;
	public GameObject overheadLight;
	public GameObject floorLight;
	public Rigidbody pillarRb;
	public Camera mainCam;
	public Transform target;
	public CharacterController charController;
	public Material fadeToBlack;
	public float alpha;
	public TextMesh screenText;
	public string passwordEntered;
	bool enteringPassword;
	bool terminalActivated;
	public string correctPassword;
	public AudioSource terminalAudio;
	public GameObject lightSwitch;
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(enteringPassword)
		{
			// The screen shows the text as it was before this frame's typing is added.
			screenText.text = "     PASSWORD: \n" + passwordEntered;
			// Input.inputString holds the characters typed this frame. Backspace comes through as
			// '\b', which is dropped, and Enter as '\n' or '\r', which ends up in the buffer.
			passwordEntered += Input.inputString.Replace("\b", "");
			
			// GetKeyDown is true only on the frame the key goes down, so each press of Backspace
			// removes one character.
			if(Input.GetKeyDown(KeyCode.Backspace) && passwordEntered.Length > 0)
			{
				passwordEntered = passwordEntered.Remove(passwordEntered.Length-1);
			}
			
			if(Input.GetButton("Submit") && passwordEntered.Length > 0)
			{
				// Removes the newline that Enter added to the buffer this frame before the check.
				// This assumes the Enter character arrived in the same frame.
				passwordEntered = passwordEntered.Remove(passwordEntered.Length-1);
				enteringPassword = false;
				CheckPassword();
			}
		}
		
		// terminalActivated blocks reopening until a wrong entry resets it. After a correct entry
		// it stays true for good.
		if(Input.GetButton("Action") && !terminalActivated)
		{
			EnableTerminal();
		}
	}
	
	void CheckPassword()
	{
		// The input is lowercased, so correctPassword must be written in lowercase or it can never
		// match.
		if(passwordEntered.ToLower() == correctPassword) 
		{
			print("<PasswordTerminal> Play audio, Password is CORRECT");
			terminalAudio.Play();
			enteringPassword = false;
			StartCoroutine(TerminalComplete());
		}
		else if(passwordEntered.ToLower() != correctPassword)
		{
			screenText.text = "  INCORRECT\n   PASSWORD";
			enteringPassword = false;
			passwordEntered = string.Empty;
			// The controller is turned back on right away, and turned on again after the message
			// delay unless the player is typing again.
			charController.enabled = true;
			terminalActivated = false;
			StartCoroutine(EnableCharController());
		}
	}
	
	IEnumerator TerminalComplete()
	{
        // The screen changes after 3 seconds, and the room lights and pillar come on 2 seconds
        // after that.
        screenText.text = "    BOOTING...\n   PLEASE WAIT";
        yield return new WaitForSeconds(3f);
		screenOff.SetActive(false);
		screenOn.SetActive(true);
		
		yield return new WaitForSeconds(2f);
		
		overheadLight.SetActive(true);
		floorLight.SetActive(true);
		// Turning off kinematic mode lets the pillar fall or move under physics.
		pillarRb.isKinematic = false;
		lightSwitch.SetActive(true);
		StartCoroutine(EnableCharController());
		yield return null;
	}
	
	IEnumerator EnableCharController()
	{
		yield return new WaitForSeconds(2f);
		screenText.text = "   PRESS \"E\" TO \n   USE TERMINAL";
		charController.enabled = !enteringPassword;
	}
	
	/// <summary>
	/// Freezes the player while typing. Only a finished entry turns the controller back on.
	/// </summary>
	void EnableTerminal()
	{
		//Disable charController
		enteringPassword = true;
		charController.enabled = false;
		terminalActivated = true;
	}
}
