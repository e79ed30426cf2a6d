/*
 * Starts the main-room audio when the player enters, then removes both trigger objects.
 */
using UnityEngine;

public class PlayAudio : MonoBehaviour
{
	public AudioSource mainRoom;
	public GameObject trigger1;
	public GameObject trigger2;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			mainRoom.Play();
			Destroy(trigger1);
            Destroy(trigger2);
		}
	}
}
