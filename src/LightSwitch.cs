/*
 * Toggles the lightSwitch object on each Action press, but only while the player is inside this
 * trigger.
 */
using UnityEngine;

public class LightSwitch : MonoBehaviour
{
    public GameObject lightSwitch;

    public bool isActive;
    bool lightOn;

    void Update()
    {
        if(Input.GetButtonDown("Action") && isActive)
        {
            lightOn = !lightOn;

            lightSwitch.SetActive(lightOn);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // isActive starts false, and each player enter or exit flips it, so it is true only
            // between an enter and its matching exit.
            isActive = !isActive;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            isActive = !isActive;
        }
    }
}
