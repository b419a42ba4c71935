/*
 * Pulses this object's scale between 0.75 and 1.0 while isTween is set, turned on by default in
 * level 1; Tweens holds serializable tween settings.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class Tween_Scale : MonoBehaviour {

	// Use this for initialization
	const float MIN_SCALE = 0.75f;
	public float speed;
	public bool isTween;

	void Start () {
	if(Globals.currentLevelNumber==1)
        {
			isTween = true;
		}
	}
	public void ChangeStatus(bool status)
    {
		isTween = status;
    }

	void FixedUpdate()
    {
		if (isTween == true)
		{
			// PingPong over 0.25 gives a cycle of 0.5/speed seconds; speed 1 grows 0.75 to 1.0 in
			// 0.25 s.
			float scale = MIN_SCALE + Mathf.PingPong(Time.time * speed, 0.25f);
			
			transform.localScale = new Vector3(scale, scale, scale);
		}
	}
}
	
[System.Serializable]
public class Tweens
{
	public Vector3 initialVector;
    public Vector3 finalVector;
	public float speed = 0.1f;
	public float startingWait;
	public TweenType tweenType;
	public LeanTweenType type;
	
}
