/*
 * Shows the prompt and enables PasswordTerminal, whose Update reads input only while enabled, when
 * the player enters; leaving hides and disables both.
 */
using UnityEngine;

public class ProximityPassword : MonoBehaviour
{
	public GameObject screenText;
	public PasswordTerminal terminalScript;
	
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
