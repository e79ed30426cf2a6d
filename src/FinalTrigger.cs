using UnityEngine;

public class FinalTrigger : MonoBehaviour
{
	public GameObject confetti;
	public AudioSource finalDialogue;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Any collider fires this, not just the player.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		confetti.SetActive(true);
		finalDialogue.Play();
		
		// Destroying the trigger after one firing means the confetti and final dialogue play only
		// once.
		Destroy(this.gameObject);
	}
}
