/*
 * Fades this object's Image from its current alpha to opaque at 0.5 per second (two seconds from
 * transparent), then disables this component so that re-enabling it replays the fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeInController : MonoBehaviour {

	void OnEnable()
	{
		StartCoroutine (fadeIn ());
	}

	IEnumerator fadeIn()
	{

			Color col = GetComponent<Image> ().color;

		GetComponent<Image> ().color = col;

			while (col.a!=1) 
			{
				col.a = Mathf.MoveTowards (col.a, 1, 0.5f * Time.deltaTime);

			GetComponent<Image>().color = col;
				yield return null;
			}

		GetComponent<FadeInController>().enabled = false;
	}
}
