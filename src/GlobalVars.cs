using UnityEngine;

/// <summary>
/// Scene objects a spawned player needs: the camera rig and its camera.
/// </summary>
public class GlobalVars : MonoBehaviour {

	public GameObject cam;
	public Camera Mcamera;
}
