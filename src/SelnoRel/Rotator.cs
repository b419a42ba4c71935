using UnityEngine;

namespace SelnoRel
{
    /// <summary>
    /// Simple script that rotates GameObject
    /// </summary>
    public class Rotator : MonoBehaviour
    {
        public Vector3 rotate;
        // Update is called once per frame
        void Update()
        {
            // The rotate vector is in degrees per second, which keeps the spin speed independent
            // of frame rate.
            transform.Rotate(rotate*Time.deltaTime);
        }
    }

}
