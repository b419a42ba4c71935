/*
 * Shows a floating HUD text effect. Each enable replays the sound, restores full opacity, puts the
 * text at local y 50, and starts a coroutine that drifts it toward y 150 while fading, then
 * deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HUDTextEffectController : MonoBehaviour {


    Text text;
    Color col;
    AudioSource sound;

    void Awake()
    {
        text = GetComponent<Text>();
        sound = GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        if (sound != null)
        {
            sound.Play();
        }
        StopCoroutine(moveToTop());
        col = text.color;
        col.a = 1;
        text.color = col;
        transform.localPosition = new Vector3(0, 50, 0);
        StartCoroutine(moveToTop());
    }

    IEnumerator moveToTop()
    {

        float alpha = 1;
        while (transform.localPosition.y < 140)
        {
            // Lerp moves a fraction of the remaining distance each frame, so motion slows near
            // 150; the loop stops at 140 rather than wait for that tail. Alpha drops by 1.3 per
            // second and reaches 0 after about 0.77 s.
            transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0, 150, 0), 1.6f * Time.deltaTime);
            alpha = Mathf.MoveTowards(alpha, 0, 1.3f * Time.deltaTime);
            col.a = alpha;
            text.color = col;
            yield return null;
        }
        gameObject.SetActive(false);

    }
}
