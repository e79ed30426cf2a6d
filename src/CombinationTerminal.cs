/*
 * Reads a typed combination only while this component is enabled. Pressing Action starts input and
 * turns off the character controller, and Submit trims and checks the buffer. A correct
 * combination boots the screen, turns on the lights, frees the pillar's rigidbody and shows the
 * light switch. A wrong one clears the buffer and lets the player try again.
 */
using System.Collections;
using UnityEngine;

public class CombinationTerminal : MonoBehaviour
{
	public GameObject screenOff;
	public GameObject screenOn;
	public GameObject overheadLight;
	public GameObject floorLight;
	public Rigidbody pillarRb;
	public Camera mainCam;
	public Transform target;
	public CharacterController charController;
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
			screenText.text = "  COMBINATION: \n" + passwordEntered;
			// Typed characters include control codes; '\b' is dropped, and each press of Backspace
			// removes one character.
			passwordEntered += Input.inputString.Replace("\b", "");
			
			if(Input.GetKeyDown(KeyCode.Backspace) && passwordEntered.Length > 0)
			{
				passwordEntered = passwordEntered.Remove(passwordEntered.Length-1);
			}
			
			// The last character is removed before checking, which drops any character the
			// submitting key typed into inputString, such as Enter's newline. Clearing
			// enteringPassword first keeps a held button from submitting twice.
			if(Input.GetButton("Submit") && passwordEntered.Length > 0)
			{
				passwordEntered = passwordEntered.Remove(passwordEntered.Length-1);
				enteringPassword = false;
				CheckPassword();
			}
		}
		
		// terminalActivated stays true after a correct combination, so Action only restarts input
		// after a wrong one.
		if(Input.GetButton("Action") && !terminalActivated)
		{
			EnableTerminal();
		}
	}
	
	void CheckPassword()
	{
		// The comparison is exact and case-sensitive.
		if(passwordEntered == correctPassword) 
		{
			print("<CombinationTerminal> Play audio, combination is CORRECT");
			terminalAudio.Play();
			enteringPassword = false;
			StartCoroutine(TerminalComplete());
		}
		else if(passwordEntered != correctPassword)
		{
			screenText.text = "  INCORRECT\nCOMBINATION";
			enteringPassword = false;
			passwordEntered = string.Empty;
			charController.enabled = true;
			// Resetting terminalActivated is what lets Action start input again after a wrong
			// entry.
			terminalActivated = false;
			StartCoroutine(EnableCharController());
		}
	}
	
	IEnumerator TerminalComplete()
	{
        screenText.text = "    BOOTING...\n   PLEASE WAIT";
        yield return new WaitForSeconds(3f);
		screenOff.SetActive(false);
		screenOn.SetActive(true);
		
		yield return new WaitForSeconds(2f);
		
		overheadLight.SetActive(true);
		floorLight.SetActive(true);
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
	
	void EnableTerminal()
	{
		//Disable charController
		enteringPassword = true;
		charController.enabled = false;
		terminalActivated = true;
	}
}
