using UnityEngine;

/// <summary>
/// Both callbacks are empty, so this component changes nothing.
/// </summary>
public class MouseLock : MonoBehaviour {

	// Use this for initialization
	void Start () {
    
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}
