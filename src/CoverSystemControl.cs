using UnityEngine;

// Cover moves of a player; enabled only on the copy its owner controls.
public class CoverSystemControl : MonoBehaviour {
}
