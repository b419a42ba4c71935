using UnityEngine;

public class SetParent : MonoBehaviour {

	public GameObject parent;
	// Use this for initialization
	void Start () {
        Invoke("set_parent", 0.1f);
	}
	void set_parent()
    {
        // Runs 0.1 s after Start. Assigning parent keeps the world position.
        transform.parent = parent.transform;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
