/*
 * Runs the circuit puzzle. On start it frees the cursor and turns on dragging in place of
 * first-person movement. Once targetCount reaches 17, the power switch turns red, and a click
 * hands control back and tells Terminal the puzzle is done. Reset destroys every object tagged
 * StartObjects, zeroes the count and spawns a fresh StartObjects prefab under parentObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.Utility;

public class CompleteTheCircuit : MonoBehaviour
{   
    public List<CollisionDetection> targetsAttached;
    public GameObject powerSwitch;
    public Material redMat;
    private bool allAttached = false;
    public Terminal terminalScript;
    public FirstPersonController fpsController;
    public DragRigidbody dragRigidbodyScript;  

    public Transform parentObject;

    public GameObject[] objects;
    public int targetCount;

    void Start()
    {
        StartCoroutine(EnableCursor());
    }

    IEnumerator EnableCursor()
    {
        yield return new WaitForSeconds(0);
        dragRigidbodyScript.enabled = true;
        fpsController.enabled = false;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    void Update()
    {
        // The material is reassigned on every frame while the count is 17 or more.
        if(targetCount>=17)
        {
            powerSwitch.GetComponent<MeshRenderer>().material = redMat;
        }
    }

    public void OnClick()
    {
        // Below 17 the click does nothing.
        if(targetCount>=17)
        {
            dragRigidbodyScript.enabled = false;
            fpsController.enabled = true;
            terminalScript.TerminalComplete();
            print("<CompleteTheCircuit.cs> Motherboard game beaten. Play audio and return to regular camera.");
        }

    }

    public void OnReset()
    {
        objects = GameObject.FindGameObjectsWithTag("StartObjects");
        foreach (GameObject trash in objects)
        {
            Destroy(trash);
        }
        targetCount = 0;
        Instantiate(Resources.Load("StartObjects"), parentObject);
    }
}
