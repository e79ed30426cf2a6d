/*
 * Shows the terminal prompt and enables the Terminal component while the player is inside this
 * trigger, and turns both off when they leave.
 */
using UnityEngine;

public class Proximity : MonoBehaviour
{
	public GameObject screenText;
	public Terminal terminalScript;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			screenText.SetActive(true);
			terminalScript.enabled = true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			screenText.SetActive(false);
			terminalScript.enabled = false;
		}
	}
}
