/*
 * Blinks the required Light by toggling it, then waiting frame by frame until at least time
 * seconds have passed.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Light))]
public class WFX_LightFlicker : MonoBehaviour
{
    public float time = 0.05f;
    private float timer;

    private void Start()
    {
        this.timer = this.time;
        base.StartCoroutine("Flicker");
    }

    private IEnumerator Flicker()
    {
        while (true)
        {
            base.GetComponent<Light>().enabled = !base.GetComponent<Light>().enabled;
            do
            {
                this.timer -= Time.deltaTime;
                yield return null;
            }
            while (this.timer > 0f);
            // The timer is reset, not carried over, so overshoot is dropped; at 50 fps, 0.05
            // counts 0.03, 0.01, -0.01, which is three frames per toggle.
            this.timer = this.time;
        }
    }
}
