using UnityEngine;

namespace SelnoRel
{
    /// <summary>
    /// A cover point that WavesManager hands to one enemy at a time.
    /// </summary>
    public class WavesPoint : MonoBehaviour
    {
        public bool isUsed;
    }
}
