/*
 * Sets this object's Image to opaque black, fades its alpha to zero over two seconds, then
 * disables this component so that re-enabling it replays the fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeOutController : MonoBehaviour {

	void OnEnable()
	{
		StartCoroutine (fadeOut ());
	}

	IEnumerator fadeOut()
	{

		Color col = Color.black;

		GetComponent<Image> ().color = col;

		while (col.a!=0) 
		{
			col.a = Mathf.MoveTowards (col.a, 0, 0.5f * Time.deltaTime);
			GetComponent<Image>().color = col;
			yield return null;
		}

		GetComponent<FadeOutController>().enabled = false;

	}
}
