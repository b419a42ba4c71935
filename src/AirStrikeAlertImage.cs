using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AirStrikeAlertImage : MonoBehaviour
{
    /// <summary>
    /// The alert image that blinks to attract player
    /// </summary>

    private Image alertImage;
    
    /// <summary>
    /// How quickly should the image flash
    /// </summary>
    public float blinkRate = 0.3f;

    private void OnEnable()
    {
        alertImage = GetComponent<Image>();

        StartCoroutine(ChangeColor());
    }

    IEnumerator ChangeColor()
    {
        // activeSelf stays true while the object is deactivated, but Unity stops the coroutine on
        // deactivation, and OnEnable starts a new one.
        while (gameObject.activeSelf)
        {
            // Each full red-then-white blink cycle lasts twice blinkRate, for example 0.6 s at the
            // default setting.
            alertImage.color = Color.red;
            yield return new WaitForSeconds(blinkRate);
            alertImage.color = Color.white;
            yield return new WaitForSeconds(blinkRate);
        }
    }

}
