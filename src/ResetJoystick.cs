/*
 * Recentres the joystick thumb each time this object is enabled.
 */
using UnityEngine;

public class ResetJoystick : MonoBehaviour {
	public GameObject thumb;
	void OnEnable () {
		thumb.transform.localPosition = Vector3.zero;
	}
	
}
