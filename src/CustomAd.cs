/*
 * Drives a promo card: SetCustomAd stores a link and swaps the picture, clicking the picture or
 * the download button opens that link, and the close button destroys the card's whole GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomAd : MonoBehaviour
{
    private string gameLink;

    public Button gameImage;
    public Button downloadButton;
    public Button closeButton;


    // Use this for initialization
    void Start()
    {
        downloadButton.onClick.AddListener(() => { OnClick(); });
        closeButton.onClick.AddListener(() => { OnClose(); });
        gameImage.onClick.AddListener(() => { OnClick(); });
    }

    public void SetCustomAd(string _gameLink, Sprite _gameImage)
    {
        gameLink = _gameLink;
        gameImage.GetComponent<Image>().overrideSprite = _gameImage;
    }

    public void OnClick()
    {
        Application.OpenURL(gameLink);
    }

    public void OnClose()
    {
        Destroy(gameObject);
    }
}
