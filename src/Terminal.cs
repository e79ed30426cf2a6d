/*
 * Drives a terminal sequence. Pressing Action while the terminal is idle and unfinished zooms the
 * camera onto target, fades a material toward black and, after a second, starts music and shows
 * the minigame. TerminalComplete and TerminalReset both reverse the zoom and the fade. Completion
 * also plays a timed boot sequence that lights the room, releases the pillar and restores
 * movement, while reset only hides the minigame and restores movement. isCompleted blocks any
 * later start once the puzzle is done.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.Utility;

public class Terminal : MonoBehaviour
{   [Header("The Lanterns")] 
    public GameObject screenOff;
    public GameObject screenOn, overheadLight, floorLight;
    public Rigidbody pillarRb;
    public Camera mainCam;
    public Transform target;
    public CharacterController charController;
    private bool terminalActive = false;
    public Material fadeToBlack;
    public float alpha = 0;
    public GameObject miniGame;
    public TextMesh screenText;
    public AudioSource terminalAudio;
    public GameObject lightSwitch;
    private bool isCompleted = false;
    public AudioSource music;
    
    void Update()
    {
        // Starts the terminal once while it is not in use and the puzzle is unfinished.
        if(Input.GetButton("Action") && isCompleted == false && terminalActive == false)
        {
            StartCoroutine(EnableTerminal());
        }
        
        // On each frame while active, the field of view drops by one and alpha rises by 0.02, so
        // starting from 60 it takes 59 frames to reach 1, and alpha then stands at 1.18.
        if(terminalActive == true)
        {
                mainCam.transform.LookAt(target);
                charController.enabled = false;
                
                if(mainCam.fieldOfView > 1)
                {
                    mainCam.fieldOfView--;
                    fadeToBlack.color = new Color (0, 0, 0, alpha);
                    alpha += 0.02f;
                }
        }
    }

    IEnumerator EnableTerminal()
    {   
        // This is set before the wait so that Update does not start the coroutine again on later
        // frames while Action is held.
        terminalActive = true;
        yield return new WaitForSeconds(1);
        music.Play();
        miniGame.SetActive(true);
    }

    public void TerminalComplete()
    {
        StartCoroutine(MainCamReturn());
        StartCoroutine(EnableCharController());
    }

    public void TerminalReset()
    {
        StartCoroutine(MainCamReturn());
        StartCoroutine(EnableCharControllerOnReset());
    }

     IEnumerator EnableCharController()
    {
        isCompleted = true;
        music.volume = 0.5f;
        // Clearing terminalActive stops Update from pulling the field of view back down while
        // MainCamReturn widens it.
        terminalActive = false;
        miniGame.SetActive(false);
        screenText.text = "    BOOTING...\n   PLEASE WAIT";
        yield return new WaitForSeconds(3);
        music.volume = 0.2f;
        screenOff.SetActive(false);
        screenOn.SetActive(true);
        yield return new WaitForSeconds(2);
        music.Stop();
        overheadLight.SetActive(true);
        floorLight.SetActive(true);
        pillarRb.isKinematic = false;
        charController.enabled = true;
        lightSwitch.SetActive(true);
        terminalAudio.Play();
    }

    IEnumerator EnableCharControllerOnReset()
    {
        music.volume = 0.7f;
        terminalActive = false;
        miniGame.SetActive(false);
        music.volume = 0.4f;
        music.Stop();
        // Reset leaves isCompleted false, so Action can start the terminal again.
        charController.enabled = true;
        yield return null;
    }

    IEnumerator MainCamReturn()
    {
        mainCam.transform.LookAt(target);
        // Widens the field of view from 1 to 60 over 60 steps of about 16 ms, while alpha drops by
        // 0.2 per step and goes below zero after about six steps; it starts from zero again after.
        for(int i = 1; i<=60; i++)
        {
            mainCam.fieldOfView = i;
            fadeToBlack.color = new Color (0, 0, 0, alpha);
            alpha -= 0.2f;
            yield return new WaitForSeconds(.016f);
        }
        alpha = 0;
        yield return null;
    }
}
