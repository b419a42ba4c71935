using UnityEngine;

// The input of a character (Hang keeps a reference to it).
public class InputControl : MonoBehaviour {
}
