using UnityEngine;

// Movement limits of a player; enabled only on the copy its owner controls.
public class Limiter : MonoBehaviour {
}
