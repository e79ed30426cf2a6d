/*
 * Plays a boot sequence as soon as the object starts. It removes the open door, shows the closed
 * one, sets the booting text and plays audio. After three seconds it turns the screen on, and
 * after two more it turns on the lights, releases the pillar and shows the light switch.
 * TerminalComplete does nothing.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class TerminalPink : MonoBehaviour
{   [Header("The Lanterns")] 
    public GameObject screenOff;
    public GameObject screenOn, overheadLight, floorLight;
    public Rigidbody pillarRb;
    public Camera mainCam;
    public Transform target;
    public CharacterController charController;
    public Material fadeToBlack;
    public float alpha = 0;
    public TextMesh screenText;
    public AudioSource terminalAudio;
    public GameObject lightSwitch;
    public GameObject doorOpen, doorClosed;
    
    void Start()
    {  
        StartCoroutine(EnableTerminal());
    }

    void Update()
    {
        
    }

    IEnumerator EnableTerminal()
    {
        // Destroy takes effect at the end of the current frame, so doorOpen is removed only then.
        Destroy(doorOpen);
        doorClosed.SetActive(true);
        print("<TerminalPink.cs> Battery installed, play audio");
        screenText.text = "    BOOTING...\n   PLEASE WAIT";
        terminalAudio.Play();
        yield return new WaitForSeconds(3);
        screenOff.SetActive(false);
        screenOn.SetActive(true);
        yield return new WaitForSeconds(2);
        overheadLight.SetActive(true);
        floorLight.SetActive(true);
        pillarRb.isKinematic = false;
        lightSwitch.SetActive(true);
        yield return null;
    }

    public void TerminalComplete()
    {
        return;
    }
}
