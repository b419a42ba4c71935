using UnityEngine;

/// <summary>
/// Carries no logic, since Start and Update are both empty.
/// </summary>
public class IndicatorGameobject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
