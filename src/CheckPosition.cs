/*
 * Sets inPosition when a collider tagged Correct enters this trigger and clears it when one exits.
 */
using UnityEngine;

public class CheckPosition : MonoBehaviour
{   
    public bool inPosition;

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.CompareTag("Correct"))
        {
            inPosition = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other) 
    {
        if(other.CompareTag("Correct"))
        {
            // Any Correct exit clears it, even if another stays.
            inPosition = false;
        }
    }
}
