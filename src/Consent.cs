/*
 * Hooks the privacy-policy button so a click asks AdsManager to show the privacy policy, doing
 * nothing when no AdsManager instance exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class Consent : MonoBehaviour
{
    public Button privayPolicyButton;

    void Awake()
    {
        privayPolicyButton.onClick.AddListener(() => { PrivacyPolicy(); });
    }

    void PrivacyPolicy()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowPrivacyPolicy();
        }
    }
}
