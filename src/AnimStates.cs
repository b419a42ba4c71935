using UnityEngine;

/// <summary>
/// The animation state of a player, fed by its own controls or, on another client's copy, by the
/// network; it drives the Animator's parameters of the same names.
/// </summary>
public class AnimStates : MonoBehaviour {

	public bool Aiming;
	public float Speed;
	public float Direction;
	public float Turn;
	public bool allowFire;

	private Animator anim;

	void Awake () {
		anim = GetComponent<Animator> ();
	}

	void Update () {
		if (anim) {
			anim.SetBool ("Aiming", Aiming);
			anim.SetFloat ("Speed", Speed);
			anim.SetFloat ("Direction", Direction);
			anim.SetFloat ("Turn", Turn);
		}
	}
}
