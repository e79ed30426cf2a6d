using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SimulationTerminated : MonoBehaviour
{   
    public AudioSource simulationTerminated;
    // Update is called once per frame
    void Update()
    {
        // Each press starts EndGame, and Quit happens 3 seconds after it.
        if(Input.GetButtonDown("Action"))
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
