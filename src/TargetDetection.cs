/*
 * Pairs this object with the scene object named after it plus "Target", so an object named TL
 * looks for TLTarget. Touching that object makes the body kinematic, places it on the target,
 * flags isComplete and adds one to targetCount on the Motherboard's CompleteTheCircuit component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TargetDetection : MonoBehaviour
{
	public Rigidbody rb;
	public GameObject target;
	public bool isComplete;
	int count;

	void Start()
	{
		target = GameObject.Find(gameObject.name + "Target");
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == target)
		{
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
        // The count goes up each time the target trigger is entered.
        GameObject.Find("Motherboard").GetComponent<CompleteTheCircuit>().targetCount++;
		yield return null;
	}

}
