using UnityEngine;

/// <summary>
/// This class has no behaviour; both Unity callbacks are empty.
/// </summary>
public class FPSCamera : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
