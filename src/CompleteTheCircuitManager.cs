using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CompleteTheCircuitManager : MonoBehaviour
{
    public GameObject topLeft, topRight, bottomLeft, bottomRight;
    public GameObject TLNewPos;

    public List<GameObject> pieces;
    public List<bool> completedPieces;
    public bool allCompleted;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Starts a new coroutine on every frame, and each one moves topLeft a single step.
        StartCoroutine(MovePieces());
    }

    IEnumerator MovePieces()
    {
        // Each step moves topLeft 10% of the remaining way toward TLNewPos.
        topLeft.transform.position = Vector3.Lerp(topLeft.transform.position, TLNewPos.transform.position,0.1f);
        yield return null;
    }
}
