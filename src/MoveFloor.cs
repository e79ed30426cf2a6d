/*
 * Slides this object along local x at 0.2 units per second, from 17.52 to 21, which takes about
 * 17.4 seconds, then destroys it.
 */
using UnityEngine;

public class MoveFloor : MonoBehaviour
{
	public Material glassDark;
	
    float xPos = 17.520f;
	
	void Update ()
	{
		if(xPos < 21f)
		{
			transform.localPosition = new Vector3(xPos, 14.06f, -22.75999f);
			xPos += .2f * Time.deltaTime;
		}
        else if(xPos >= 21f)
        {
            Destroy(this.gameObject);
        }
	}
}
