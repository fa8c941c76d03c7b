// Stand-in for the CrossPlatformInput Joystick asset as the game modified it: domove, and abc() puts
// the stick back where it was when it was enabled.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class Joystick : MonoBehaviour
    {
        public bool domove;
        Vector3 startPosition;

        void OnEnable()
        {
            startPosition = transform.position;
        }

        public void abc()
        {
            transform.position = startPosition;
        }
    }
}
