/*
 * Each time it is enabled, locks or unlocks a level button from the saved LevelsCleared count, and
 * shows its next button when the level is selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBtnController : MonoBehaviour {

	public static int activeLevel = 1;
	public int levelNumber;
	public Image node;
	public GameObject lockImage;

	public GameObject nextBtn;

	void OnEnable()
	{
        lockImage.SetActive(false);
        nextBtn.SetActive(false);
        gameObject.GetComponent<Button>().interactable = true;

        // Example: with 2 levels cleared, levels 1 to 3 are playable and level 4 is locked.
        if (PlayerPrefs.GetInt("LevelsCleared", 0) + 1 < levelNumber)
		{
			gameObject.GetComponent<Button>().interactable = false;
			lockImage.SetActive(true);
		}
	}

	void DefaultColor()
	{
		Color color = node.color;
		color.a = 0.2f;
		node.color = color;
	}

	void UnlockedColor()
	{
		Color color = node.color;
		color.a = 1f;
		node.color = color;
	}

	public void SelectLevel()
    {
        nextBtn.SetActive(true);
    }
}
