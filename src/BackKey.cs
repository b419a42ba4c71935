using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The device's back key (Escape): calls what the scene wires to onBack (the menu's BackBtn).
/// </summary>
public class BackKey : MonoBehaviour {

	public UnityEvent onBack = new UnityEvent ();

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			onBack.Invoke ();
		}
	}
}
