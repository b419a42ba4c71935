/*
 * Sends Heli back to heliStartPos whenever an EntryPoint-tagged collider enters this trigger,
 * logging every entry.
 */
using UnityEngine;

public class ResetHeliPosition : MonoBehaviour {

	public GameObject Heli;
	public Transform heliStartPos;

	

	void OnTriggerEnter(Collider other)
	{
		print("trigger");
		if (other.gameObject.CompareTag("EntryPoint")) 
		{
			Heli.transform.position = heliStartPos.position;
		}
	}
}
