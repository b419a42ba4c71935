/*
 * When a Player-tagged object collides, plays this object's AudioSource and hides both the
 * cylinder and its message.
 */
using UnityEngine;
using UnityEngine.UI;

public class Swim_Cylinder : MonoBehaviour {
public GameObject cylinder;
public GameObject cylinderMsg;
	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter(Collision col)
	{
      if (col.gameObject.CompareTag("Player"))
      {
		  GetComponent<AudioSource>().Play();
         cylinder.SetActive(false);
         cylinderMsg.SetActive(false);
      }
	}
}
