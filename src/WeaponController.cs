using UnityEngine;

// Firing, reloading and zoom of the anti-aircraft gun; enabled while the player mans it.
public class WeaponController : MonoBehaviour {
}
