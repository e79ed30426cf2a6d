/*
 * Activates each listed object in order when the scene starts and waits three seconds after each
 * one, so the nth object appears about 3·(n−1) seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnRamps : MonoBehaviour
{   
    //Spawn and enable objects one at a time.
    public List<GameObject> objects;

    private void Start()
    {
        StartCoroutine(SpawnObjects());
    }
    
    private void Update()
    {
        
    }
    IEnumerator SpawnObjects()
    {
        for (int x = 0; x < objects.Count; x++)
        {
            objects[x].SetActive(true);
            yield return new WaitForSeconds(3);
        }
    }
}
