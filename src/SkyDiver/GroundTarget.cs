using UnityEngine;

namespace SkyDiver
{
    /// <summary>
    /// Marker for the landing point; target is the jump's center.
    /// </summary>
    public class GroundTarget : MonoBehaviour
    {
        /// <summary>
        /// The position the Skydivers thinks is the center of the jump.
        /// </summary>    
        public Transform target;
    }
}
