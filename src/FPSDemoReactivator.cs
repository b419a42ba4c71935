/*
 * Each TimeDelayToReactivate seconds after StartDelay, switches this object off and on, rerunning
 * its OnDisable/OnEnable handlers.
 */
using UnityEngine;

public class FPSDemoReactivator : MonoBehaviour {

public float StartDelay;
public float TimeDelayToReactivate = 3f; 
	// Use this for initialization
	void Start () {
	 InvokeRepeating("Reactivate", StartDelay, TimeDelayToReactivate);
	}
	
	void Reactivate()
	{
	  gameObject.SetActive(false);
	  gameObject.SetActive(true);
	}

}
