/*
 * Turns this object about its own up axis by the horizontal input, one degree per physics step at
 * full input.
 */
using UnityEngine;

public class BallGame : MonoBehaviour
{
	float moveHorizontal;
	
	void FixedUpdate ()
	{
		moveHorizontal = Input.GetAxis("Horizontal");
		
		if(moveHorizontal != 0)
        {
            transform.Rotate(Vector3.up * moveHorizontal);
        }
		
	}
}
