using System.Collections.Generic;
using SelnoRel;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script is used to handle all the UI components that are used in the game play
/// </summary>
public class RFPSUIController : MonoBehaviour {

    //create a delegate for higher order functions  
    public delegate void ButtonClick();

    //create a static event to be used throughout the application
    public static event ButtonClick onClick;

    //declare all the gui variables that are used in the scene
    public GameObject pausePanel;
    public GameObject missionCompletePopup;
    public Text levelCompleteText;
    public GameObject missionFailPopup;
    public Text levelFailText;
    public GameObject totalEnemiesUI;
    public GameObject totalBombsUI;
    public Text totalEnemies;
    public Text killedEnemies;
    public GameObject inventoryScreen;
    public GameObject[] buttons;
    public Sprite knife;
    public Sprite fire;
    public GameObject carDrive;
    public GameObject[] stars;
    public GameObject headshotEffect;
    public GameObject map;
    public GameObject remainingTimeParent;
    public Text remainingDetonateTime;
    private float elapsedTime;
    private float startingTime;
    [HideInInspector]
    public bool isTimefinished = false;
    private bool isGameOver = false;

    /// <summary>
    /// GameObjects to be deactivated when the airCraft takes off
    /// </summary>
    public GameObject[] objectsToDeactive;

    /// <summary>
    /// The main controller buttons that are only active when the player is not in the antiAircraft
    /// </summary>
    public GameObject[] mainControllerButtons;

    /// <summary>
    /// Buttons of the anti aircraft controller
    /// </summary>
    public GameObject[] anitAirCraftControllerButtons;

    /// <summary>
    /// The alert image that is activated when the airCraft is arriving
    /// </summary>
    public Image airCraftAlertImage;

    /// <summary>
    /// The button to change the weapon 
    /// </summary>
    public Button nextWeapon;

    /// <summary>
    /// The button to Use Anti-Aircraft gun
    /// </summary>
    public Button antiAirCraftButton;

    /// <summary>
    /// The inventory details to lock or free the current weapons
    /// </summary>
    public PlayerInventory.InventoryDetail inventory;


    //bomb defuse counters
    public Text DefusedBombs;
    public Text TotalDefusedBombs;
    float playerHealth;
    int starToGive = 0;

    //the total time for the mission
    public float totalTime = 180.0f;

    //Icon Designs for Missions, weapons, gloves
    [SerializeField]
    private Image iconImage;


    /// <summary>
    /// Left Cover Button in the level with covers 
    /// </summary>
    [HideInInspector]
    public GameObject leftCoverButton;

    /// <summary>
    /// Right Cover Button in the level with covers 
    /// </summary>
    [HideInInspector]
    public GameObject rightCoverButton;

    [SerializeField]
    private List<GameObject> hideOnThirstAlert;

    //A generic button in the game that raises the onClick event
    [SerializeField]
    private Button genericButton;

    private Image buttonImage;

    /// <summary>
    /// Registers this canvas with the ads manager before any Start runs, so ad popups have a canvas
    /// even when triggered during the first frame.
    /// </summary>
    private void Awake()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetCanvas(gameObject);
        }
    }


    // Use this for initialization
    void Start()
    {
        // Must run before anything that reaches this controller through GameController, such as
        // turret triggers or timed-mission failure.
        GameController.Instance.uiController = this;
        if (genericButton)
        {
            genericButton.onClick.AddListener(() => OnGenericButtonClick());
        }
        // The countdown is measured from scene start in scaled time. SetTotalTime only replaces
        // the duration and never resets this origin.
        startingTime = Time.time;
        // The next-weapon button is shown only when the MP5 has been bought; this check happens
        // once per scene.
        if (inventory.getCurrentDetail(PlayerInventory.InventoryType.MP5).purchased)
        {
            nextWeapon.gameObject.SetActive(true);
        }
        else
        {
            nextWeapon.gameObject.SetActive(false);
        }
    }

    private void LateUpdate()
    {
        // Only limited-time levels count down. Other levels leave the timer text untouched.
        if (GameController.Instance.currentLevel && GameController.Instance.currentLevel.isLimitedTime)
        {
            elapsedTime = Time.time - startingTime;
            if (elapsedTime < totalTime)
            {
                // Whole seconds remaining are truncated toward zero. With totalTime 180 and 12.7 s
                // elapsed, this shows 167.
                remainingDetonateTime.text = "剩余时间 :" + ((int)(totalTime - elapsedTime)).ToString();
            }
            else
            {
                // This flag makes mission failure fire on only one frame, even though the time
                // limit stays exceeded on every later frame.
                if (!isTimefinished)
                {
                    isTimefinished = true;
                    if (!isGameOver)
                    {
                        //game over
                        GameController.Instance.OnMissionFailed();
                        //don't allow endlessly to call this method.each level should end only once. 
                        //This prevents bugs like "mission complete" after game over.
                        isGameOver = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reveals the timer UI and sets the duration. Time already elapsed since Start still counts
    /// against the new total.
    /// </summary>
    public void SetTotalTime(float _totalTime)
    {
        remainingTimeParent.gameObject.SetActive(true);
        totalTime = _totalTime;

    }

    // Pause Button On Click
    public void OnPauseButtonClick()
    {
        map.SetActive(false);
        pausePanel.SetActive(true);
        // A timeScale of zero freezes Time.time, so the mission timer and the bomb countdown also
        // stop while paused.
        Time.timeScale = 0f;
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnGamePause();
        }
    }

    /* Resume Button onClick */
    public void OnResumeBtnOnClick()
    {
        map.SetActive(true);
        pausePanel.SetActive(false);
        // Resume always restores normal speed (1) rather than any earlier timeScale value.
        Time.timeScale = 1f;
    }

    /// <summary>
    /// This is called to indicate the completion of the mission
    /// </summary>
    /// <param name="missionDetailes">Mission detailes.</param>
    public void OnMissionComplete(string missionDetailes)
    {
        map.SetActive(false);
        SetStars();
        missionCompletePopup.SetActive(true);
        levelCompleteText.text = missionDetailes;
        // Reward example: with 50 saved dollars and 8 enemies, the result is 50 + 80 * 2 = 210.
        // The doubling applies to this level's reward, not to the saved balance.
        int totalDollar = PlayerPrefs.GetInt("Dollars", 0);
        int levelDollar = GameController.Instance.currentLevel.TotalEnemies * 10;

        //Dollars multiplier
        totalDollar += levelDollar * 2;

        PlayerPrefs.SetInt("Dollars", totalDollar);

        // The score posted to the leaderboard is the new accumulated dollar total, not the reward
        // for this level.
        if (LeaderBoardManager.Instance)
        {
            LeaderBoardManager.Instance.PostScore(totalDollar, "LEADERBOARD_ID_PLACEHOLDER");
        }
        // Progress only ever moves forward, so replaying an earlier level never lowers
        // LevelsCleared.
        if (PlayerPrefs.GetInt("LevelsCleared", 0) < Globals.currentLevelNumber)
        {
            PlayerPrefs.SetInt("LevelsCleared", Globals.currentLevelNumber);
        }
        //Ads
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnGameComplete();
        }

        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Level" + Globals.currentLevelNumber + " completed");
        }

        // Odd-numbered levels offer remove-ads and even-numbered ones ask for a rating. The same
        // alternation is used on failure.
        if (Globals.currentLevelNumber % 2 != 0)
        {
            if (AdsManager.Instance)
            {
                AdsManager.Instance.ShowRemoveAdsPopUp();
            }
        }
        else
        {
            if (AdsManager.Instance)
            {
                AdsManager.Instance.ShowRateUsPopUp();
            }
        }
    }

    internal void UpdateBombDefuseCounter(int bombDefused, int totalBombsToDefuse)
    {
        DefusedBombs.text = "拆除: " + bombDefused.ToString();
        // Remaining bombs are shown as total minus defused, which assumes defused never exceeds
        // total.
        TotalDefusedBombs.text = "剩余: " + (totalBombsToDefuse - bombDefused);
    }

    /// <summary>
    /// Star rating by remaining health: 80 or more gives 3, 60 to 79 gives 2, and anything lower
    /// gives 1. At least one star is always given, and the stars array must hold at least three
    /// entries.
    /// </summary>
    void SetStars()
    {
        //calculate the number of stars to be given to players based on their health remaining
        playerHealth = GameController.Instance.mainController.GetComponent<Health>().health;

        print("playerhealth" + playerHealth);
        if (playerHealth >= 80)
        {
            starToGive = 3;
            GameController.Instance.UpdateStatsAndAchievements(starToGive, false, false, false, true, false, false);
        }
        else
        {
            if (playerHealth >= 60)
            {
                starToGive = 2;
                GameController.Instance.UpdateStatsAndAchievements(starToGive, false, false, false, true, false, false);
            }
            else
            {
                starToGive = 1;
                GameController.Instance.UpdateStatsAndAchievements(starToGive, false, false, false, true, false, false);
            }
        }
        print("starToGive" + starToGive);
        //set the stars to be active
        for (int i = 0; i < starToGive; i++)
        {
            // Stars are only ever switched on here, never off, so the popup is expected to start
            // with every star hidden.
            stars[i].SetActive(true);
        }
    }

    public void OnMissionFailed(string missionDetails)
    {
        map.SetActive(false);
        missionFailPopup.SetActive(true);
        levelFailText.text = missionDetails;
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnGameFail();
        }
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Level" + Globals.currentLevelNumber + " failed");
        }
        if (Globals.currentLevelNumber % 2 != 0)
        {
            if (AdsManager.Instance)
            {
                AdsManager.Instance.ShowRemoveAdsPopUp();
            }
        }
        else
        {
            if (AdsManager.Instance)
            {
                AdsManager.Instance.ShowRateUsPopUp();
            }
        }
    }

    /// <summary>
    /// Called from LevelHandler  to active the Total Enemies Counter in scene
    /// </summary>
    public void ShowTotalEnemies()
    {
        totalEnemiesUI.SetActive(true);
    }

    /// <summary>
    /// Called from LevelHandler  to active the Bomb Defuse Panel in scene
    /// </summary>
    public void ShowBombDefusedPanel()
    {
        totalBombsUI.SetActive(true);
    }

    /// <summary>
    /// Update the total enemies and remainig enemies count to update
    /// </summary>
    /// <param name="killed">Killed.</param> : total Killed eneimies 
    /// <param name="total">Total.</param>: all enemies of the level
    public void UpdateEnemiesCounter(int killed, int total)
    {
        killedEnemies.text = "击杀: " + killed.ToString();
        // The on-screen label shows enemies still left, calculated as total minus killed; for
        // example, 10 total and 3 killed shows 7.
        totalEnemies.text = "剩余: " + (total - killed);
    }

    /// <summary>
    /// Get the player's current total amount of cash
    /// </summary>
    /// <returns>The total cash.</returns>
    int GetTotalCash()
    {
        // When nothing is saved yet, 100 is the starting cash and the increment is added on top of
        // it.
        return PlayerPrefs.GetInt("TotalCash", 100);
    }

    /// <summary>
    /// Updates the total cash of the played by incrementing the cash with the provided amount
    /// </summary>
    public void SetTotalCash(int cash)
    {
        PlayerPrefs.SetInt("TotalCash", GetTotalCash() + cash);
    }

    /// <summary>
    /// Gets the total gold of the player
    /// </summary>
    /// <returns>The total gold.</returns>
    int GetTotalGold()
    {
        // When nothing is saved yet, 10 is the starting gold.
        return PlayerPrefs.GetInt("TotalGold", 10);
    }

    /// <summary>
    /// Sets the gold of the player to the specified value by incrementing it from current amount
    /// </summary>
    /// <param name="gold">Gold.</param>
    public void SetTotalGold(int gold)
    {
        PlayerPrefs.SetInt("TotalGold", GetTotalGold() + gold);
    }

    /// <summary>
    /// This is called to change icons for weapons , gloves in maps
    /// </summary>
    /// <param name="sprite">Sprite.</param>
    public void ChangeWeaponIcon(Sprite sprite)
    {
        if (iconImage)
        {
            iconImage.sprite = sprite;
        }
    }

    /// <summary>
    /// Called when Inventory button is clicked from the scene
    /// </summary>
    public void OnInventoryButtonClick()
    {
        PlayerInventory.InventorySystem.Instance.ShowPlayerInventory();
    }

    /// <summary>
    /// Hides the Inventory Screen when clicked Back
    /// </summary>
    public void HideInventory()
    {
        inventoryScreen.SetActive(false);
    }

    /// <summary>
    /// Sets the visibility of the covers in the map
    /// The covers are active only in certain levels
    /// </summary>
    /// <param name="isActive">If set to <c>true</c> is active.</param>
    public void SetCoverButton(bool isActive)
    {
        leftCoverButton.SetActive(isActive);
        rightCoverButton.SetActive(isActive);
    }

    /// <summary>
    /// Called when the player is very thirsty
    /// This would hide/unhide the UI
    /// </summary>
    /// <param name="isAlert">If set to <c>true</c> is alert.</param>
    public void ThirstAlert(bool isAlert)
    {
        foreach (GameObject thirstButtons in hideOnThirstAlert)
        {
            if (thirstButtons)
            {
                thirstButtons.SetActive(!isAlert);
            }
        }
    }

    /// <summary>
    /// Called when the player is hungry 
    /// this would hide/unhide the UI
    /// </summary>
    /// <param name="isAlert">If set to <c>true</c> is alert.</param>
    public void HungerAlert(bool isAlert)
    {
        // Hunger reuses the thirst list, so both alerts toggle the same objects and whichever call
        // comes last decides their visibility.
        foreach (GameObject HungerButtons in hideOnThirstAlert)
        {
            if (HungerButtons)
            {
                HungerButtons.SetActive(!isAlert);
            }
        }
    }
    /// <summary>
    /// Shows the generic button in the scene and changes the Image if requested from other functions
    /// </summary>
    /// <param name="sprite">Sprite.</param>
    /// <param name="isShow">If set to <c>true</c> is show.</param>
    public void ShowButton(Sprite sprite, bool isShow)
    {
        // The button image is looked up lazily on first use and cached. genericButton must be
        // assigned before this is called.
        if (!buttonImage)
        {
            buttonImage = genericButton.image;
        }
        buttonImage.sprite = sprite;
        genericButton.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// This will be called from all classes listening to the delegate.
    /// </summary>
    void OnGenericButtonClick()
    {
        // Raises the static event. Subscribers that are not removed when their objects are
        // destroyed would still receive it in later scenes.
        if (onClick != null)
        {
            onClick();
        }
    }

    /// <summary>
    /// Shows the knife button. The weapons buttons and the gloves buttons are only visible when the player has
    /// chose a gun.
    /// </summary>
    public void showKnifeButtons()
    {
        // Index 0 is the attack button, shown with the knife sprite, and indices 1 and 2 are the
        // gun-only buttons, so the array needs at least three entries.
        buttons[0].SetActive(true);
        buttons[0].GetComponent<Image>().sprite = knife;//knife sprite
        //Deactivate gun buttons on initial scene
        buttons[1].SetActive(false);
        buttons[2].SetActive(false);
    }

    /// <summary>
    /// Shows the gun buttons.
    /// </summary>
    public void showGunButtons()
    {
        foreach (GameObject button in buttons)
        {
            button.SetActive(true);
        }
        buttons[0].GetComponent<Image>().sprite = fire;//Fire sprite
    }

    /// <summary>
    /// This is used to activate the Use anti-aircraft button
    /// This button will appear when the human player is in the turret
    /// </summary>
    public void ActivateAntiAirCraftButton()
    {
        antiAirCraftButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// This is used to deactivate the Use anti-aircraft button
    /// This button takes you to the turret view to fire the missiles
    /// </summary>
    public void DeActivateAntiAirCraftButton()
    {
        antiAirCraftButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Activates the anti-aircraft controller.
    /// Used to switch to anti-aircraft controller from main controller
    /// </summary>
    public void ActivateAntiAirCraftController()
    {
        GameController.Instance.SwitchController(GameController.PlayerController.antiAirCraftController);
    }

    /// <summary>
    /// Activates the main controller.
    /// Used to switch to main controller from anti-aircraft controller
    /// </summary>
    public void ActivateMainController()
    {
        GameController.Instance.SwitchController(GameController.PlayerController.mainController);
    }

    /// <summary>
    /// Activates the air craft alert Image in the scene
    /// </summary>
    public void ActivateAirCraftAlert()
    {
        airCraftAlertImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Deactivate the Air Craft Alert Image in the Scene
    /// </summary>
    public void DeActivateAirCraftAlert()
    {
        airCraftAlertImage.gameObject.SetActive(false);
    }
}
