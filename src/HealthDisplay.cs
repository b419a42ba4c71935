/*
 * Shows a health value that turns to face the main camera, as a fill bar or as a circle with
 * percentage text. SetValues feeds the HealthValue setter. In constant mode the fill updates at
 * once. In onHit mode each hit runs StyleHealth, which fades the display in, animates the fill and
 * fades it out. hitCount counts the animations still in progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HealthDisplay : MonoBehaviour
{
    public enum HealthType
    { bar, circle }
    public enum HealthVisiblity
    { constant, onHit}
    [HideInInspector]
    public float totalHealth;
    public HealthType healthType;
    public HealthVisiblity healthVisiblity;

    public Image healthImage, healthImageBG, healthImageCircle;
    public Text healthText;
    private Transform mainCam;
    private float newFill;
    [SerializeField]
    private int hitCount;
    private float storedTime;
    private Color clr, clrOthr;

    public float HealthValue
    {
        set
        {
            // Gives the fraction of the maximum: 30 of 120 gives 0.25.
            newFill = Mathf.Clamp(value / totalHealth, 0, 1);
            if(healthVisiblity == HealthVisiblity.constant)
                UpdateText(newFill);
            else
            {
                hitCount++;
                StartCoroutine(StyleHealth(newFill));
            }
        }
    }

    public void SetValues(float currentHealth, float maxHealth)
    {
        // totalHealth must be set first because the setter divides by it.
        totalHealth = maxHealth;
        HealthValue = currentHealth;
    }

    IEnumerator StyleHealth(float fillNew)
    {
        float shownFill = 0;
        clr.a = clrOthr.a = 1;
        if (healthType == HealthType.bar)
            UpdateAlpha(clr, clrOthr);
        else
            UpdateAlpha(clr, clrOthr);

        // Each hit fills from 0 toward the target, halving the remaining gap every 0.05 s. For a
        // target of 0.8, it shows 0, 0.4 and 0.6, then snaps to 0.8. Targets of 0.1 or less skip
        // the animation.
        while (shownFill < fillNew - 0.1f)
        {
            UpdateText(shownFill);
            shownFill = Mathf.Lerp(shownFill, fillNew, 0.5f);
            yield return new WaitForSeconds(0.05f);
        }
        hitCount--;
        UpdateText(fillNew);

        float alpha = 1;
        yield return new WaitForSeconds(1);
        // Alpha halves about every 0.1 s (1, 0.5, 0.25, …) until it drops below 0.01. A new hit
        // wakes the WaitUntil early and ends this fade, because hitCount is then above zero.
        while (alpha > 0.01f && hitCount == 0)
        {
            if (healthType == HealthType.bar)
            {
                alpha = Mathf.Lerp(alpha, 0, 0.5f);
                clr.a = clrOthr.a = alpha;
                UpdateAlpha(clr, clrOthr);
            }
            else
            {
                alpha = Mathf.Lerp(alpha, 0, 0.5f);
                clr.a = clrOthr.a = alpha;
                UpdateAlpha(clr, clrOthr);
            }
            storedTime = Time.time;
            yield return new WaitUntil(() => Time.time > storedTime + 0.1f || hitCount > 0);
        }
        StopCoroutine(StyleHealth(fillNew));
    }

    void UpdateText(float floatToPut)
    {
        if (healthType == HealthType.bar)
        {
            healthImage.fillAmount = floatToPut;
        }
        else
        {
            healthImageCircle.fillAmount = floatToPut;
            // The value is not rounded, so 0.25 shows as "25".
            healthText.text = floatToPut * 100 + string.Empty;
        }
    }

    void UpdateAlpha(Color newColor, Color otherColor)
    {
        if (healthType == HealthType.circle)
        {
            healthImageCircle.color = newColor;
            healthText.color = otherColor;
        }else
        {
            healthImage.color = newColor;
            healthImageBG.color = otherColor;
        }
    }

    private void Start()
    {
        if (healthType == HealthType.circle)
            healthImageCircle.gameObject.SetActive(true);
        else
            healthImageBG.gameObject.SetActive(true);
        // In onHit mode, the colours are captured here and hidden with zero alpha. StyleHealth
        // later changes only their alpha.
        if (healthVisiblity == HealthVisiblity.onHit)
        {
            if (healthType == HealthType.bar)
            {
                clr = healthImage.color;
                clrOthr = healthImageBG.color;
            }
            else
            {
                clr = healthImageCircle.color;
                clrOthr = healthText.color;
            }
            clr.a = 0;
            clrOthr.a = 0;
            UpdateAlpha(clr, clrOthr);
        }
    }

    private void LateUpdate()
    {
        mainCam = Camera.main.transform;
        transform.LookAt(mainCam);
    }
}
