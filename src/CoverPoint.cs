/*
 * Describes a cover spot as a main cover plus left and right neighbours, each with availability
 * and jump flags. Awake binds the main cover to this object's transform and starts a coroutine
 * that only waits prorityIndex/10 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoverPoint : MonoBehaviour {

    public float prorityIndex;

    [Header("Cover")]
    public Cover mainCover;
    public Cover leftCover;
    public Cover rightCover;

    [Header("Slide")]
    public bool isSlideOffset = true;

    IEnumerator Add()
    {
        yield return new WaitForSeconds(prorityIndex/10);
        StopCoroutine("Add");
    }

    void Awake()
    {
        mainCover.myTransform = this.transform;
        StartCoroutine(Add());
    }

    /// <summary>
    /// Serializable so each Cover shows up as editable fields on the component.
    /// </summary>
    [System.Serializable]
    public class Cover
    {
        public Transform myTransform;
        public bool isAvailable = true;
        public bool isJump = true;
    }
}
