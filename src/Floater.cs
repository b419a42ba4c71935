using UnityEngine;

/// <summary>
/// Spins around world Y and bobs vertically around the position it had at Start.
/// </summary>
public class Floater : MonoBehaviour {
	
	/// <summary>
	/// The degrees per second
	/// </summary>
	public float degreesPerSecond = 15.0f;
	/// <summary>
	/// The amplitude.
	/// </summary>
	public float amplitude         = 0.5f;


    /// <summary>
    /// The frequency.
    /// </summary>
	public float frequency         = 1f;
	
	// Position Storage Variables
	Vector3 posOffset 		= new Vector3 ();
	Vector3 tempPos 		= new Vector3 ();
	
	// Use this for initialization
	void Start () {
        // Store the starting position
        posOffset = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Spin object around Y-Axis
		transform.Rotate(new Vector3(0f, Time.deltaTime * degreesPerSecond, 0f), Space.World);
		
		// Float up/down with a Sin()
		tempPos = posOffset;
		// Offset from the stored start, not the current position, so no drift builds up. Frequency
		// 1 gives a 2 s cycle, ±0.5 with the default amplitude.
		tempPos.y += Mathf.Sin (Time.fixedTime * Mathf.PI * frequency) * amplitude;
		
		transform.position = tempPos;
		
	}
}
