using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Follows its target and turns with the look axis. Sensitivity is kept in PlayerPrefs
/// "Sensitivity" on the settings slider's scale (0.5 unless set), a fifth of the turn speed, the
/// scale the pause slider shows too.
/// </summary>
public class CameraRig : MonoBehaviour {

	public Transform target;
	private float sensitivity;
	private const float sliderScale = 5;

	void Awake () {
		sensitivity = PlayerPrefs.GetFloat ("Sensitivity", 0.5f) * sliderScale;
	}

	void LateUpdate () {
		if (target) {
			transform.position = target.position;
			transform.Rotate (0, CrossPlatformInputManager.GetAxisRaw ("Mouse X") * sensitivity, 0);
		}
	}

	public float getSensitivity () {
		return sensitivity;
	}

	public void SetSensitiviy (float value) {
		sensitivity = value;
		PlayerPrefs.SetFloat ("Sensitivity", value / sliderScale);
	}
}
