/*
 * Shows the prompt and enables CombinationTerminal, whose Update reads input only while enabled,
 * when the player enters; leaving hides and disables both.
 */
using UnityEngine;

public class ProximityCombination : MonoBehaviour
{
	public GameObject screenText;
	public CombinationTerminal terminalScript;
	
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
