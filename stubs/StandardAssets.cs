// Stand-in for the two Standard Assets scripts the game uses, not the assets themselves: the
// host moves the player and the pieces, so there is no walking, mouse look or dragging here.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    /// <summary>
    /// The project's first-person controller carries the battery: touching an object tagged
    /// "Battery" picks it up.
    /// </summary>
    public class FirstPersonController : MonoBehaviour
    {
        public bool hasBattery;
        public GameObject battery;

        void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Battery"))
            {
                hasBattery = true;
                battery = other.gameObject;
            }
        }
    }
}

namespace UnityStandardAssets.Utility
{
    public class DragRigidbody : MonoBehaviour
    {
    }
}
