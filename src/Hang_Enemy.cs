/*
 * Floats an object up like a balloon: it grows its scale toward maxBaloonSize while moving toward
 * yPosition. Start schedules _Parent to be destroyed after 20 seconds, then starts the Hang
 * coroutine, which runs until the object is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Hang_Enemy : MonoBehaviour
{
    [SerializeField] private Transform yPosition;
    [SerializeField] private float maxBaloonSize;
    [SerializeField] private float BaloonGrowFactor;
    public GameObject _Parent;

    [SerializeField, Range(0, 5)]
    private float hangTime = 2f;
    // Start is called before the first frame update
    void Start()
    {
        Destroy(_Parent,20f);
        HangEnemy();
    }

    void HangEnemy()
    {
        StopCoroutine(Hang());
        StartCoroutine(Hang());
    }

    IEnumerator Hang()
    {
        while (true)
        {
            // The inner loop runs until the scale reaches its maximum and the position equals the
            // target. MoveTowards lands exactly on the target, so the equality test ends the loop.
            // The outer loop restarts the inner one if yPosition moves later.
            while (maxBaloonSize > transform.localScale.x || transform.position!=yPosition.position)
            {
                if (maxBaloonSize > transform.localScale.x)
                    transform.localScale +=new Vector3(1, 1, 1) * Time.deltaTime * BaloonGrowFactor;
                // hangTime is used as a speed in units per second, so 2 moves the object 2 units
                // each second.
                transform.position=Vector3.MoveTowards(transform.position, yPosition.position, hangTime * Time.deltaTime);
                yield return null;
            }
            yield return new WaitForEndOfFrame();
        }
    }
}
