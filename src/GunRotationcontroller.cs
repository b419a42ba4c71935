/*
 * Spins this object 60 degrees per second around its local Y axis.
 */
using UnityEngine;

public class GunRotationcontroller : MonoBehaviour {

	void Update () {

		this.transform.Rotate (0, 60 * Time.deltaTime, 0);
		
	}
}
