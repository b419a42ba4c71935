/*
 * Shows the laptopMessage object once a Player-tagged object collides with this one.
 */
using UnityEngine;

public class LaptopMessage : MonoBehaviour {

	public GameObject laptopMessage;
	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.CompareTag("Player"))
		{
			laptopMessage.SetActive(true);
		}
	}
}
