using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One yes/no popup for the level. Its buttons call OnYesButton and OnNoButton, which raise the
/// static events. No always dismisses the popup; after Yes the listener may close it via
/// getActivePopup.
/// </summary>
public class PopUpSystem : MonoBehaviour {

	private static PopUpSystem _instance;

	public static event System.Action YesButton;
	public static event System.Action NoButton;

	public GameObject popUp;
	public Text headingText;
	public Text messageText;
	public Image image;
	public Button yesButton;
	public Button noButton;

	// Set per popup: when true the yes button hides the popup itself too.
	bool closeOnAnswer;

	public static PopUpSystem Instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType<PopUpSystem> ();
			}
			return _instance;
		}
	}

	public void ShowPopUp (string heading, string yesText, string noText, string message, Sprite sprite, bool closeOnAnswer) {
		// One popup at a time: the listeners of the one before are dropped.
		YesButton = null;
		NoButton = null;
		// Shown first: GetComponentInChildren finds the labels on active objects only.
		popUp.SetActive (true);
		this.closeOnAnswer = closeOnAnswer;
		headingText.text = heading;
		yesButton.GetComponentInChildren<Text> ().text = yesText;
		noButton.GetComponentInChildren<Text> ().text = noText;
		messageText.text = message;
		image.sprite = sprite;
		image.gameObject.SetActive (sprite != null);
	}

	public GameObject getActivePopup () {
		return popUp;
	}

	public void OnYesButton () {
		if (closeOnAnswer) {
			popUp.SetActive (false);
		}
		if (YesButton != null) {
			YesButton ();
		}
	}

	public void OnNoButton () {
		popUp.SetActive (false);
		if (NoButton != null) {
			NoButton ();
		}
	}

	void OnDestroy () {
		// The events are static, so listeners from this scene must not outlive it.
		YesButton = null;
		NoButton = null;
	}
}
