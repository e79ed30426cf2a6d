using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SimulationTerminated : MonoBehaviour
{   
    public AudioSource simulationTerminated;
    // Update is called once per frame
    void Update()
    {
        // Holding the button starts a new EndGame each frame. Quit happens 3 seconds after the
        // first press.
        if(Input.GetButton("Action"))
        {
            StartCoroutine(EndGame());
        }
    }

    IEnumerator EndGame()
    {
        simulationTerminated.Play();
        yield return new WaitForSeconds(3);
        Application.Quit();
    }
}
