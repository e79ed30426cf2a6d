/*
 * Shows the prompt and enables StartRoomTerminal, whose Update reads input only while enabled,
 * when the player enters; leaving hides and disables both.
 */
using UnityEngine;

public class StartRoomProximity : MonoBehaviour
{
	public GameObject screenText;
	public StartRoomTerminal terminalScript;
	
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
