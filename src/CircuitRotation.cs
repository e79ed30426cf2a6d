/*
 * Runs a puzzle where, while input is active, keys A, W, S and D each turn one corner piece a
 * quarter turn. Every frame it copies the inPosition flag of each piece's CheckPosition into
 * completedPieces. Once every flag is true, input stops, the camera eases toward nextObject, and
 * nextObject is shown after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CircuitRotation : MonoBehaviour
{
    public GameObject topLeft, topRight, bottomLeft, bottomRight;
    public float zRotTL, zRotTR, zRotBL, zRotBR;

    public List<GameObject> pieces;
    public List<bool> completedPieces;
    public bool allCompleted;

    public Camera completeTheCircuitCamera;

    public GameObject previousObject, nextObject;

    bool isActive;
    void Start()
    {
        isActive = true;
        previousObject.SetActive(false);
    }
    void Update()
    {
        if(isActive)
        {
            if (Input.GetKeyDown("a"))
            {
                // The stored angle is applied before it is lowered, so a piece starting at 0 stays
                // at 0 on the first press, then goes to -90, then -180.
                topLeft.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, zRotTL));
                zRotTL -= 90;
            }

            if (Input.GetKeyDown("w"))
            {
                topRight.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, zRotTR));
                zRotTR -= 90;
            }

            if (Input.GetKeyDown("s"))
            {
                bottomLeft.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, zRotBL));
                zRotBL-= 90;
            }

            if (Input.GetKeyDown("d"))
            {
                bottomRight.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, zRotBR));
                zRotBR-= 90;
            }
        }

        //Check if pieces are completed
        for(int i = 0; i < 4; i++)
        {
            if(i >=4){i = 0;}

            // pieces and completedPieces must each hold at least four entries, and TrueForAll
            // below also checks any entries past the fourth.
            completedPieces[i] = pieces[i].GetComponent<CheckPosition>().inPosition;
        }

        allCompleted= completedPieces.TrueForAll(x => x == true);

        if(allCompleted)
        {
            StartCoroutine(NextSection());
        }

        
    }

    IEnumerator NextSection()
    {
        isActive = false;

        // Each call moves the camera 30% of the remaining way to a point 0.98 units past
        // nextObject on z. A new coroutine starts every frame while allCompleted stays true, so
        // the camera keeps closing in.
        completeTheCircuitCamera.transform.position = Vector3.Lerp(completeTheCircuitCamera.transform.position, new Vector3(nextObject.transform.position.x, nextObject.transform.position.y, nextObject.transform.position.z+0.98f), 0.3f);

        yield return new WaitForSeconds(.5f);

        nextObject.SetActive(true);
    }
}
