/*
 * Records the positions of the first six motherboard objects at startup so that ResetObjects can
 * move them back there.
 */
using System.Collections.Generic;
using UnityEngine;

public class StartPos : MonoBehaviour
{   
    public List <GameObject> motherboardObjects;
    public List <Transform> objectTransforms;
    private List <Vector3> startPositions = new List<Vector3>();
    // Start is called before the first frame update
    void Start()
    {
        // Both lists must already hold at least six entries, since slots are assigned by index.
        for(int x =0; x <6; x++)
        {
            objectTransforms[x] = motherboardObjects[x].transform;
            startPositions.Add(motherboardObjects[x].transform.position);
        }
    }

    public void ResetObjects()
    {
        for(int x =0; x <6 && x < startPositions.Count; x++)
        {
            motherboardObjects[x].transform.position = startPositions[x];
        }
    }
}
