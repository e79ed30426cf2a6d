/*
 * When this body touches its assigned target trigger, it is made kinematic, placed at the target's
 * position and flagged isComplete for PillarManager to read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollisionDetection : MonoBehaviour
{
	[SerializeField] Rigidbody rb;
	[SerializeField] GameObject target;
	public bool isComplete;
	int count;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == target)
		{
			// Making the body kinematic stops physics from moving it, so it stays where
			// MovePosition puts it.
			rb.isKinematic = true;
			isComplete = true;
			StartCoroutine(MoveObject());
		}
	}

	IEnumerator MoveObject()
	{
		for(int i = 0; i < 100; i++)
		{
			rb.MovePosition(target.transform.position);
		}
		yield return null;
	}

}
