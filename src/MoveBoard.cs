/*
 * At start, snaps the four pieces onto their targets and hides lastBoard, then reports completion
 * to the terminal three seconds later. Meanwhile the camera zooms out every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MoveBoard : MonoBehaviour
{
    public GameObject TL, TLTarget;
    public GameObject TR, TRTarget;
    public GameObject BL, BLTarget;
    public GameObject BR, BRTarget;
    public Camera completeTheCircuitCamera;
    public GameObject lastBoard;
    float camSize = 1f;

    public Terminal terminalScript;

    void Start()
    {
        StartCoroutine(MovePieces());
        lastBoard.SetActive(false);
    }

    IEnumerator MovePieces()
    {
        TL.transform.position = TLTarget.transform.position;
        TR.transform.position = TRTarget.transform.position;
        BL.transform.position = BLTarget.transform.position;
        BR.transform.position = BRTarget.transform.position;

        yield return new WaitForSeconds(3f);

        terminalScript.TerminalComplete();
    }

    void Update()
    {
        // The size is applied before it grows by 0.1, so it reads 1, 1.1, 1.2 and so on, with no
        // upper limit. After ten frames it is 2, so the zoom speed depends on frame rate.
        completeTheCircuitCamera.orthographicSize = camSize;

        camSize += 0.1f;
    }
}
