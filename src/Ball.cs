/*
 * Keeps the ball's rigidbody awake and, when the ball enters a trigger tagged Finish, tells the
 * terminal the game is won.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
	public Rigidbody rb;
	public AudioClip ballGame;
	public Terminal terminalScript;
	
	void Start ()
	{
		// A zero threshold means the physics engine never lets the ball sleep, even when it is
		// nearly still.
		rb.sleepThreshold = 0f;
	}

	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.CompareTag("Finish"))
		{
			terminalScript.TerminalComplete();
			print("<Ball.cs> Ball game beaten. Play audio and return to regular camera.");
		}
		
	}
}
