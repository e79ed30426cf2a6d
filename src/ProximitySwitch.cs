/*
 * Enables the SimulationTerminated component when the player enters. Nothing here turns it off
 * again.
 */
using UnityEngine;

public class ProximitySwitch : MonoBehaviour
{
    public SimulationTerminated simulationScript;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            simulationScript.enabled = true;
        }
    }
}
