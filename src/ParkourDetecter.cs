using UnityEngine;

// Parkour detection of a player; enabled only on the copy its owner controls.
public class ParkourDetecter : MonoBehaviour {
}
