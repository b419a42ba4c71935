using UnityEngine;

/// <summary>
/// The aim overlay. Registers itself with the GameController, which the pause menu reaches the
/// camera rig through.
/// </summary>
public class UI_Aim : MonoBehaviour {

	public CameraRig cameraRig;

	void Start () {
		if (GameController.Instance) {
			GameController.Instance.uiAim = this;
			if (!cameraRig) {
				cameraRig = GameController.Instance.mainControllerCamera;
			}
		}
	}
}
