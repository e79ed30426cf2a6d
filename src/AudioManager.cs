/*
 * Waits two seconds after the scene starts, then plays the left and right intro audio sources in
 * the same frame.
 */
using System.Collections;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    [SerializeField] AudioSource introRight;
    [SerializeField] AudioSource introLeft;

    void Start()
    {
        StartCoroutine(PlayIntro());
    }

    IEnumerator PlayIntro()
    {
        yield return new WaitForSeconds(2);

        introLeft.Play();
        introRight.Play();
    }
    
    void Update()
    {
        
    }
}
