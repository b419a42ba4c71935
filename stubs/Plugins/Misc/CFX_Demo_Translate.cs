// Stand-in for Cartoon FX's demo translate script: moves its object along its local direction at its speed.
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
	public float speed = 30f;
	public Vector3 direction = Vector3.forward;

	void Update () {
		transform.position += transform.rotation * direction * (speed * Time.deltaTime);
	}
}
