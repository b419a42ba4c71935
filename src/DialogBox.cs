/*
 * Fills in and runs a reusable pop-up. One of three SetPopUpDetails overloads writes the texts,
 * image and layout, and also renames the GameObject. The two button callbacks later switch on that
 * name to decide what a press does. Start wires both buttons to those callbacks and, if
 * autoDestroy is set, removes the pop-up two seconds later. Each press runs the action for the
 * pop-up's name, if there is one, and then destroys the pop-up; the remove-ads action also leaves
 * a purchase handler on the ads manager that records a successful purchase in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
public class DialogBox : MonoBehaviour
{
    public Text headingText;
    public Text instructionText;
    public Image displayImage;
    public Button positiveButton;
    public Button negativeButton;
    public Text bottomLineText;
    /// <summary>
    /// When true, the pop-up destroys itself two seconds after Start whether or not a button was
    /// pressed.
    /// </summary>
    public bool autoDestroy;
    /// <summary>
    /// Decides on its own whether the bottom line shows: the first overload hides it when false
    /// even if a bottomLine string was passed, and shows an empty line when true and none was
    /// passed.
    /// </summary>
    public bool hasBottomLine;

    void Start ( )
    {
        // The lambdas call the private callbacks, so what a press does is decided at click time
        // from gameObject.name rather than at setup.
        positiveButton.onClick.AddListener(( ) => { PositiveButtonCallBack(); });
        negativeButton.onClick.AddListener(( ) => { NegativeButtonCallBack(); });
        if ( autoDestroy )
        {
            Destroy(gameObject, 2f);
        }
    }

    /// <summary>
    /// Two-button version. With no image, the image is hidden, the heading and instruction move to
    /// x = 0 keeping their y, and the buttons spread to x = -150 and 150.
    /// </summary>
    public void SetPopUpDetails ( string popUpName, string heading, string positiveButtonText, string negativeButtonText, string instruction, Sprite image = null, string bottomLine = "" )
    {
        // The name set here is the key both button callbacks switch on, e.g. "RateUsPopUp"; a name
        // that matches no case just closes the pop-up on either press.
        gameObject.name = popUpName;
        headingText.text = heading;
        if ( image != null )
        {
            displayImage.overrideSprite = image;
            // SetNativeSize resizes the image to the sprite's own pixel size, so the layout
            // follows each sprite.
            displayImage.SetNativeSize();
        }
        else
        {
            displayImage.gameObject.SetActive(false);
            instructionText.rectTransform.anchoredPosition = new Vector3(0,instructionText.rectTransform.anchoredPosition.y,0);
            headingText.rectTransform.anchoredPosition = new Vector3(0, headingText.rectTransform.anchoredPosition.y, 0);
            positiveButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(-150, positiveButton.GetComponent<RectTransform>().anchoredPosition.y);
            negativeButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(150, negativeButton.GetComponent<RectTransform>().anchoredPosition.y);
        }
        instructionText.text = instruction;
        if (hasBottomLine)
        {
            bottomLineText.text = bottomLine;
        }
        else
        {
            bottomLineText.gameObject.SetActive(false);
        }
        positiveButton.GetComponentInChildren<Text>().text = positiveButtonText;
        negativeButton.GetComponentInChildren<Text>().text = negativeButtonText;
    }

    /// <summary>
    /// One-button version: after the shared image handling, the negative button is hidden and the
    /// positive one centred.
    /// </summary>
    public void SetPopUpDetails ( string popUpName, string heading, string positiveButtonText, string instruction, Sprite image )
    {
        gameObject.name = popUpName;
        headingText.text = heading;
        instructionText.text = instruction;
        if ( image != null )
        {
            displayImage.overrideSprite = image;
            displayImage.SetNativeSize();
        }
        else
        {
            displayImage.gameObject.SetActive(false);
            instructionText.rectTransform.anchoredPosition = new Vector3(0, instructionText.rectTransform.anchoredPosition.y, 0);
            headingText.rectTransform.anchoredPosition = new Vector3(0, headingText.rectTransform.anchoredPosition.y, 0);
            positiveButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(-150, positiveButton.GetComponent<RectTransform>().anchoredPosition.y);
            negativeButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(150, negativeButton.GetComponent<RectTransform>().anchoredPosition.y);
        }
        negativeButton.gameObject.SetActive(false);
        // This runs after the no-image branch, so the x = 0 here overrides the -150 set there; the
        // y stays as laid out.
        positiveButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, positiveButton.GetComponent<RectTransform>().anchoredPosition.y);
        positiveButton.GetComponentInChildren<Text>().text = positiveButtonText;
    }

    /// <summary>
    /// Heading-only version: the same as the one-button version, except the instruction text is
    /// hidden and never filled in.
    /// </summary>
    public void SetPopUpDetails ( string popUpName, string heading, string positiveButtonText, Sprite image )
    {
        gameObject.name = popUpName;
        headingText.text = heading;
        if ( image != null )
        {
            displayImage.overrideSprite = image;
            displayImage.SetNativeSize();
        }
        else
        {
            displayImage.gameObject.SetActive(false);
            instructionText.rectTransform.anchoredPosition = new Vector3(0, instructionText.rectTransform.anchoredPosition.y, 0);
            headingText.rectTransform.anchoredPosition = new Vector3(0, headingText.rectTransform.anchoredPosition.y, 0);
            positiveButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(-150, positiveButton.GetComponent<RectTransform>().anchoredPosition.y);
            negativeButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(150, negativeButton.GetComponent<RectTransform>().anchoredPosition.y);
        }
        instructionText.gameObject.SetActive(false);
        negativeButton.gameObject.SetActive(false);
        positiveButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, positiveButton.GetComponent<RectTransform>().anchoredPosition.y);
        positiveButton.GetComponentInChildren<Text>().text = positiveButtonText;
    }

    /// <summary>
    /// Each case is the action for one pop-up name; after the switch, the pop-up is destroyed
    /// whatever the name, including unknown ones.
    /// </summary>
    void PositiveButtonCallBack ( )
    {
        switch ( gameObject.name )
        {
            case "RateUsPopUp":
                // Opens a store page built from this app's identifier and stores RateUsClicked as
                // "true" in PlayerPrefs.
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
                PlayerPrefs.SetString("RateUsClicked", "true");
                break;
            case "RemoveAdsPopUp":
                // Unity's bool conversion on the ads manager skips the action when no instance
                // exists.
                if (AdsManager.Instance)
                {
                    // The handler is subscribed before the purchase starts, so a result raised
                    // during the call is still caught. It stays attached after this pop-up is
                    // destroyed and removes itself only on success.
                    AdsManager.Instance.OnItemPurchased += Instance_OnPurchaseSucceedCallBack;
                    AdsManager.Instance.PurchaseProduct("remove_ads");
                }
                break;
            case "AgePopUp":
                if (AdsManager.Instance)
                {
                    // On the age pop-up, the positive answer sets consent to false, while the
                    // negative one opens the consent pop-up instead.
                    AdsManager.Instance.SetConsent(false);
                }
                break;
            case "Consent":
                if (AdsManager.Instance)
                {
                    AdsManager.Instance.SetConsent(true);
                }
                break;
        }
        Destroy(gameObject);
    }

    void NegativeButtonCallBack ( )
    {
        switch ( gameObject.name )
        {
            case "RateUsPopUp":
                break;
            case "RemoveAdsPopUp":
                break;
            case "AgePopUp":
                if (AdsManager.Instance)
                {
                    AdsManager.Instance.ShowConsentPopup();
                }
                break;
            case "Consent":
                if (AdsManager.Instance)
                {
                    AdsManager.Instance.SetConsent(false);
                }
                break;
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Failures and other product IDs are ignored and the subscription is kept, so a later
    /// successful remove_ads result is still recorded.
    /// </summary>
    void Instance_OnPurchaseSucceedCallBack ( bool result, string sku ) //success and productID
    {
        if ( result && sku == "remove_ads" )
        {
            PlayerPrefs.SetString("RemoveAds", "true");
            AdsManager.Instance.OnItemPurchased -= Instance_OnPurchaseSucceedCallBack;
        }
    }
}
