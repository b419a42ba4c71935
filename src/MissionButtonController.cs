/*
 * Each time it is enabled, the button stays locked until at least 20 levels are saved as cleared.
 */
using UnityEngine;

public class MissionButtonController : MonoBehaviour {


	public GameObject lockImage;

	void OnEnable()
	{
        lockImage.SetActive(false);
        gameObject.GetComponent<UnityEngine.UI.Button>().interactable = true;
        if (PlayerPrefs.GetInt("LevelsCleared", 0) < 20)
		{
			gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
			lockImage.SetActive(true);
		}
	}
}
