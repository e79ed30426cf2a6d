/*
 * When a player carrying the battery enters, enables the pink terminal and destroys the
 * controller's battery object. There is no exit handler, so the terminal stays enabled.
 */
using UnityEngine;

public class ProximityBattery : MonoBehaviour
{
	public GameObject screenText;
	public TerminalPink terminalScript;
    bool hasBattery;

    public UnityStandardAssets.Characters.FirstPerson.FirstPersonController fpsController;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player") && fpsController.hasBattery)
		{
			terminalScript.enabled = true;
            Destroy(fpsController.battery);
		}
	}
}
