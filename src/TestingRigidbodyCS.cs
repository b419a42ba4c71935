using UnityEngine;

public class TestingRigidbodyCS : MonoBehaviour {
GameObject ball1;
	// Use this for initialization
	void Start () {
	
		ball1 = GameObject.Find("Sphere1");
		LeanTween.rotateAround (ball1, Vector3.forward, -90, 1f);
		// The one-second delay lets the one-second rotation finish first. A value of -1 repeats
		// the move without end.
		LeanTween.move (ball1, new Vector3 (2, 0, 7), 1f).setDelay(1).setRepeat(-1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
