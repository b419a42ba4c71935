/*
 * Runs the main menu. It keeps one screen from a list active by index and remembers the previous
 * one for the back button. At Start it loads slider values and menu music from SoundController.
 * Cash and gold totals are stored in PlayerPrefs: each setter adds the amount passed to the stored
 * value and shows the new total. Other scripts reach it through the lazily found static Instance,
 * and button handlers map to fixed screen indices or open store pages through Application.OpenURL.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour
{
	#region SINGLETON_PUBLIC_MEMBERS

	private static MainMenuController _instance;

	#endregion

	#region PUBLIC_MEMBERS
	 [HideInInspector]
    public MissionSelection missionSelection;

    [Header("Unlock All")]
    public bool unlockAll;


	/// <summary>
	/// The button handlers use fixed indices: 0 for exit, 1 for menu, 2 for missions, 3 for new
	/// game and store, 4 for level load, and 5 for more games.
	/// </summary>
	public List<GameObject> screens;

	private int previousIndex;
	/// <summary>
	/// Screen 1 is treated as the starting screen, and previousIndex starts at 0.
	/// </summary>
	private int currentIndex = 1;

	public Scene EnvirnmentSnow;

	public Slider soundSlider;
	public Slider musicSlider;

	public GameObject infoPanel;
	Animator infoAnim;

    public Text cashText;
    public Text goldText;

	#endregion

	#region SINGLETON_ACCESS

	/// <summary>
	/// The scene object is looked up on first use, or again after the cached one is destroyed,
	/// because a destroyed UnityEngine.Object compares as false.
	/// </summary>
	public static MainMenuController Instance
	{
		get
		{
			if (!_instance)
			{
				_instance = FindObjectOfType<MainMenuController>();
			}

			return _instance;
		}
	}

	#endregion

	#region UNITY_BASE_CALLBACKS

	private void Awake()
	{
	}

	private void Start()
	{
		soundSlider.value = SoundController.Instance.soundVolume;
		musicSlider.value = SoundController.Instance.musicVolume;
		SoundController.Instance.PlayMusic(SoundController.SoundType.MainMenu);

        // Adding 0 writes back the stored or default totals and refreshes the texts; on a first
        // run, cash shows 100 and gold shows 10.
        SetTotalCash(0);
        SetTotalGold(0);

        if (unlockAll)
        {
            UnlockAllLevels();
        }
	}

    void UnlockAllLevels()
    {
        // Sets the unlocked mission count that MissionSelection reads, and adds 90000 cash on
        // every Start while unlockAll is set.
        PlayerPrefs.SetInt("UnlockedMission", 20);
        SetTotalCash(90000);
    }

	#endregion

	#region OPEN_CLOSE_SCREEN

	public void OpenScreen(int index)
	{
		// Asking for the screen that is already current does nothing.
		if (currentIndex.Equals(index))
		{
			return;
		}

		// The previous screen is hidden too if it is still shown, so only the new screen stays
		// active among these.
		if (screens[previousIndex].activeInHierarchy)
		{
			screens[previousIndex].SetActive(false);
		}

		screens[currentIndex].SetActive(false);
		previousIndex = currentIndex;
		currentIndex = index;
		screens[currentIndex].SetActive(true);
	}

	#endregion

	#region BUTTON_CLICK_CALLBACKS

	public void OnBackButtonClick()
	{
		// From the main menu (1), back goes to screen 0: OpenScreen(0) hides screen 1 and shows
		// screen 0.
		if (currentIndex.Equals(1))
		{
			previousIndex = 0;
		}

		// OpenScreen swaps previous and current, so pressing back repeatedly toggles between two
		// screens instead of walking a history.
		OpenScreen(previousIndex);
	}

	public void OnNewGameButtonClick()
	{
		OpenScreen(3);
	}

	public void OnStoreButtonClick()
	{
		OpenScreen(3);
	}

	public void OnMenuButtonClick()
	{
        OpenScreen(1);
	}

	public void OnExitButtonClick()
	{
		OpenScreen(0);
	}

	public void OnMissionButtonClick()
	{
        OpenScreen(2);
	}
    public void OnLoadLevelAditive(int _currentMission)
    {
        OpenScreen(4);
    }
	public void OnExitYesButtonClick()
	{
		Application.Quit();
	}

	public void OnMoreGameClick()
	{
		OpenScreen(5);
	}

	public void OnRateUsButtonClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}

	public void OnSetingsButtonClick()
	{
	}

	#endregion

	#region SETING

	public void OnSoundVolumeChange()
	{
	}

	public void OnMusicVolumeChange()
	{
	}

	#endregion

	#region MORE GAMES

	public void GooglePlayGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en");
	}

	public void HelpCenter()
	{
		Application.OpenURL("http://www.studio.example/");
	}

	public void NewsAndUpdates()
	{
		HelpCenter();
	}

	public void Notifications()
	{
		GooglePlayGames();
	}

	#endregion

	#region PAUSE PANEL
	public void OpenMenuPanel()
	{
		// The Animator is fetched on the first open or close and cached after that.
		if (!infoAnim) { infoAnim = infoPanel.GetComponent<Animator>(); }
		if (!infoAnim.GetBool("Open")) { infoAnim.SetBool("Open", true); }
	}

	public void CloseMenuPanel()
	{
		if (!infoAnim) { infoAnim = infoPanel.GetComponent<Animator>(); }
		if (infoAnim.GetBool("Open")) { infoAnim.SetBool("Open", false); }
	}

	#endregion

	#region CASH
    public int GetTotalCash()
    {
        // Returns 100 when the key has never been written.
        return PlayerPrefs.GetInt("TotalCash", 100);
    }
    /// <summary>
    /// The argument is added to the stored total, so callers spend by passing a negative amount.
    /// For example, stored 100 and SetTotalCash(-40) stores and shows 60.
    /// </summary>
    public void SetTotalCash(int cash)
    {
    	int totalCash = GetTotalCash() + cash;
        PlayerPrefs.SetInt("TotalCash", totalCash);
        cashText.text = totalCash.ToString();
    }
    public int GetTotalGold()
    {
        // Returns 10 when the key has never been written.
        return PlayerPrefs.GetInt("TotalGold", 10);
    }
    public void SetTotalGold(int gold)
    {
    	int totalGold = GetTotalGold() + gold;
        PlayerPrefs.SetInt("TotalGold", totalGold);
        goldText.text = totalGold.ToString();
    }
	#endregion
}
