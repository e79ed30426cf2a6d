/*
 * Checks six CollisionDetection pillars every frame and, the first time all report isComplete,
 * enables the ramp spawner and plays the follow-up audio.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PillarManager : MonoBehaviour
{
    public List<GameObject> pillars;
    public List<bool> completedPillars;
    public bool allCompleted;

    public SpawnRamps spawnRamps;

    public bool isStarted;

    public AudioSource afterMainRoom;

    void Update()
    {
        for(int i = 0; i < 6; i++)
        {
            if(i >=6){i = 0;}

            // Both lists need at least six entries. TrueForAll also checks any entries past the
            // sixth, so those must already be true.
            completedPillars[i] = pillars[i].GetComponent<CollisionDetection>().isComplete;
        }

        allCompleted= completedPillars.TrueForAll(x => x == true);

        // isStarted makes sure the spawner is enabled and the audio played only once.
        if(allCompleted && !isStarted)
        {
            StartCoroutine(SpawnRamps());
            isStarted = true;
        }

        
    }

    IEnumerator SpawnRamps()
    {
        spawnRamps.enabled = true;
		afterMainRoom.Play();
        yield return null;
    }
}
