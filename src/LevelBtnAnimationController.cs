/*
 * Pulses this button's Image alpha between 0.3 and 1 at 1.5 per second, with each coroutine
 * starting the other when it reaches its target. Enabling starts with the fade down from the
 * current alpha, and disabling stops the cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelBtnAnimationController : MonoBehaviour
{

    void OnEnable()
    {
        StartCoroutine(decreaseOpacity());
    }

    IEnumerator increasEOpacity()
    {
        Color col = GetComponent<Image>().color;

        while (col.a != 1)
        {
            col.a = Mathf.MoveTowards(col.a, 1, 1.5f * Time.deltaTime);
            GetComponent<Image>().color = col;
            yield return null;
        }
        StartCoroutine(decreaseOpacity());
    }

    IEnumerator decreaseOpacity()
    {
        Color col = GetComponent<Image>().color;

        while (col.a != 0.3f)
        {
            col.a = Mathf.MoveTowards(col.a, 0.3f, 1.5f * Time.deltaTime);
            GetComponent<Image>().color = col;
            yield return null;
        }
        StartCoroutine(increasEOpacity());
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }
}
