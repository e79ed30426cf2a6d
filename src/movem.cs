/*
 * Each frame, places this object at the mouse position projected 20 units in front of the main
 * camera.
 */
using UnityEngine;

public class movem : MonoBehaviour
{
	
	void Update()
	{
		Vector3 mousePosition = Input.mousePosition;
		mousePosition.z = 20;
		transform.position = Camera.main.ScreenToWorldPoint(mousePosition);
	}
	
}
