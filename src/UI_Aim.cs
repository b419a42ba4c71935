using UnityEngine;

/// <summary>
/// The aim overlay, which the pause menu reaches the camera rig through.
/// </summary>
public class UI_Aim : MonoBehaviour {

	public CameraRig cameraRig;
}
