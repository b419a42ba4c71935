/*
 * Drives the main menu scene: it switches screens by toggling panel GameObjects, keeps coins and
 * settings in PlayerPrefs, and forwards events, banners, purchases and rewarded videos to
 * AdsManager.Instance, usually after checking that it exists. The forward flow runs main menu,
 * level selection, player selection, gun selection, then loads the gameplay scene, skipping steps
 * whose has...Selection flag is false. The back methods and BackBtn walk this flow in reverse.
 * Coin gains go through showAddCurrencyParticles, which animates the amount before adding it to
 * the stored Dollars total. Purchase and rewarded-video handlers are subscribed just before each
 * request and remove themselves when the callback arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belderix.Achievements;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuController : MonoBehaviour
{
    /// <summary>
    /// When false, forward and back navigation skip the player selection screen; see
    /// nextFromMainMenu and backeFromGunSelection.
    /// </summary>
    public bool hasPlayerSelection = true;
    /// <summary>
    /// When false, forward and back navigation skip the level selection screen.
    /// </summary>
    public bool hasLevelSelection = true;
    /// <summary>
    /// Awake writes this value to LevelsCleared when isUnlockAll is set.
    /// </summary>
    public int unlockLevels = 5;
    public GameObject mainMenuParent, levelSelectionParent, playerParent, gunParent, grenadeParent,
    noCashPanel, dailyBonusParent, loadingScreen, achievementsScreen, statScreen;

    public LevelBtnController[] levelBtns;

    public RectTransform topBar;
    public Text totalDollarsText, totalScoreText;
    private int dollars, score;
    public ParticleSystem spendCurrenyParticles;
    public GameObject currencyParent, currencyToAdObj, welcomeMsgObj;

    public GameObject storeParent;


    private int menuState;

    public AudioSource btnClick, startGameSound;

    public Sprite soundsOn, soundsOff;
    public Image soundsImg;

    private AudioSource music;

    public GameObject moreGamesObj;
    public GameObject settingsObj;

    public Slider sensitivitySlider;

    public bool isClearPlayerPrefs;

    public bool isUnlockAll;

    public Button removeAds;

    public GameObject exitPanel;

    public GameObject noCashEffect;
    public Image achievementBtn;
    int gameCountForAnimationVideo;
    /// <summary>
    /// These screens are hidden while the store is open. showStoreOnClick records one of them in
    /// tempObj so that backFromStore can show it again.
    /// </summary>
    public GameObject[] ObjsToHideOnStore;
    /// <summary>
    /// Screen to restore when the store closes. Navigation methods clear it so that a screen the
    /// player has left does not reappear later.
    /// </summary>
    public GameObject tempObj;
    /// <summary>
    /// Number of completed achievements whose reward is still uncollected; CheckForAchievement
    /// rebuilds it.
    /// </summary>
    int achievementCount;

    /// <summary>
    /// Clears saved statistics and achievements through the ads manager's save data.
    /// </summary>
    public void ResetGameData()
    {
        AdsManager.Instance.saveData.ResetStatistics();
        AdsManager.Instance.saveData.ResetAchievements();
    }

    void Awake()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetCanvas(this.gameObject);
        }

        // This runs before the clear below, so if both switches are on, DeleteAll also erases this
        // unlock.
        if (isUnlockAll == true)
        {
            PlayerPrefs.SetInt("LevelsCleared", unlockLevels);
        }

        if (isClearPlayerPrefs == true)
            PlayerPrefs.DeleteAll();

		// Needs at least three AudioSource components on this object, taken in component order:
		// click, start-game sound, then music. These assignments overwrite whatever the Inspector
		// set for the two public fields.
		btnClick = GetComponents<AudioSource>()[0];
		startGameSound = GetComponents<AudioSource>()[1];
        music = GetComponents<AudioSource>()[2];
        // Restores normal time flow, which the WaitForSeconds waits, Invoke delays and deltaTime
        // fades in this class depend on.
        Time.timeScale = 1;
        // Shows the stored coin total and applies the saved mute state before the music fade
        // starts.
        updateDollarsText();
        setUpSound();

        Invoke("BlurScreen", 2f);

		// Music starts silent and reaches full volume after about two seconds.
		StartCoroutine (fadeInMusic ());
	}

    void Start()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowBannerBottom();
        }

        // Hides the top banner every two seconds, starting two seconds after Start.
        InvokeRepeating("HideTopBanner", 2f, 2f);
        // The achievement badge is refreshed once, two seconds after Start.
        Invoke("CheckForAchievement", 2f);

        // Preselects the next uncleared level, or the last level once all are cleared, because
        // index num - 1 is used.
        levelSelected(Mathf.Min(PlayerPrefs.GetInt("LevelsCleared", 0) + 1, levelBtns.Length));
    }

    void HideTopBanner()
    {
        if (AdsManager.Instance)
        { AdsManager.Instance.HideBannerTop(); }
    }

    /// <summary>
    /// Reads the stored coin total (0 if never saved) into dollars and the label; it does not
    /// change the total.
    /// </summary>
    public void updateDollarsText()
    {
        dollars = PlayerPrefs.GetInt("Dollars", 0);
        Debug.Log("dollars : " + dollars);
        totalDollarsText.text = dollars.ToString();
    }
    /// <summary>
    /// Shows the CurrentScore value from PlayerPrefs, or 0 when it is unset.
    /// </summary>
    public void UpdateScore()
    {
        score = PlayerPrefs.GetInt("CurrentScore", 0);

        totalScoreText.text = score.ToString();
    }

    /// <summary>
    /// Plays the coin burst: 15 particles, their sound, and a pop of the currency display from half
    /// size back to full over 0.2 s with an overshooting ease.
    /// </summary>
    public void showSpendCurrencyParticles()
    {
        spendCurrenyParticles.Emit(15);
        spendCurrenyParticles.GetComponent<AudioSource>().Play();

        currencyParent.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        LeanTween.scale(currencyParent, Vector3.one, 0.2f).setEase(LeanTweenType.easeOutBack);
    }

    /// <summary>
    /// MoveTowards raises volume by 0.5 per second and lands exactly on 1, so the loop ends about
    /// two seconds after starting from silence.
    /// </summary>
    IEnumerator fadeInMusic()
    {
        music.volume = 0;
        music.Play();
        while (music.volume != 1)
        {
            music.volume = Mathf.MoveTowards(music.volume, 1, 0.5f * Time.deltaTime);
            yield return null;
        }
    }

    /// <summary>
    /// Lowers volume at the same 0.5 per second rate, which takes about two seconds from full
    /// volume.
    /// </summary>
    IEnumerator fadeOutMusic()
    {
        while (music.volume > 0)
        {

            music.volume = Mathf.MoveTowards(music.volume, 0, 0.5f * Time.deltaTime);
            yield return null;
        }
    }

    /// <summary>
    /// After startWait seconds, the amount label appears at startPos at 1.5x size, shrinks to
    /// normal while flying to (-50, 323) over 0.5 s, then the burst plays and the amount is added
    /// to Dollars. The saved total changes only at the end, so a coroutine stopped earlier adds
    /// nothing. Example: adding 200 to a stored 50 shows and saves 250.
    /// </summary>
    public IEnumerator showAddCurrencyParticles(Vector3 startPos, int amountToAd, float startWait)
    {
        yield return new WaitForSeconds(startWait);

        currencyToAdObj.GetComponentInChildren<Text>().text = amountToAd.ToString();
        currencyToAdObj.transform.localScale = Vector3.one * 1.5f;
        currencyToAdObj.transform.localPosition = startPos;
        currencyToAdObj.SetActive(true);
        LeanTween.scale(currencyToAdObj, Vector3.one, 0.5f).setEase(LeanTweenType.linear);

        LeanTween.moveLocal(currencyToAdObj, new Vector3(-50, 323f, 0),
            0.5f).setEase(LeanTweenType.easeInBack);

        yield return new WaitForSeconds(0.5f);

        spendCurrenyParticles.Emit(15);
        spendCurrenyParticles.GetComponent<AudioSource>().Play();

        currencyParent.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

        LeanTween.scale(currencyParent, Vector3.one, 0.2f).setEase(LeanTweenType.easeOutBack);

        currencyToAdObj.SetActive(false);

        int totalDollars = PlayerPrefs.GetInt("Dollars", 0);
        totalDollars += amountToAd;
        PlayerPrefs.SetInt("Dollars", totalDollars);

        totalDollarsText.text = totalDollars.ToString();

    }

    /// <summary>
    /// Subscribes the purchase handler before requesting the remove-ads product; the handler
    /// unsubscribes itself once a result arrives.
    /// </summary>
    public void RemoveAdsOnClick()
    {
        print("RemoveAds");
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnItemPurchased += AdsManager_Instance_OnItemPurchased;
            AdsManager.Instance.PurchaseProduct(Globals.removeAds);
        }
    }

    /// <summary>
    /// Maps a purchase result to its reward by product ID, and failed results give nothing. Cash
    /// packs close the store and add 4000, 10000 or 20000 coins, while remove-ads stores "true"
    /// under RemoveAds. The handler detaches after every call, whatever the product or result.
    /// </summary>
    private void AdsManager_Instance_OnItemPurchased(bool _result, string _productID)
    {
        if (_productID == Globals.removeAds && _result)
        {
            PlayerPrefs.SetString("RemoveAds", "true");
            if (AdsManager.Instance)
            {
                AdsManager.Instance.SetEvent("Remove Ads purchased");
            }

        }
        if (_productID == Globals.cashpack4 && _result)
        {
            backFromStore();
            addCurrency(4000);
            if (AdsManager.Instance)
            {
                AdsManager.Instance.SetEvent("Cash Pack of 4000 currency purchased");
            }

        }
        if (_productID == Globals.cashpack5 && _result)
        {
            backFromStore();
            addCurrency(10000);
            if (AdsManager.Instance)
            {
                AdsManager.Instance.SetEvent("Cash Pack of 10000 currency purchased");
            }

        }
        if (_productID == Globals.cashpack6 && _result)
        {
            backFromStore();
            addCurrency(20000);
            if (AdsManager.Instance)
            {
                AdsManager.Instance.SetEvent("Cash Pack of 20000 currency purchased");
            }

        }
        AdsManager.Instance.OnItemPurchased -= AdsManager_Instance_OnItemPurchased;
    }

    /// <summary>
    /// Runs each time the menu object is enabled, so the main menu and top bar come back at once.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(showMainMenu(0f));
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// After waitTime seconds, shows the top bar and main menu. A player who has not yet taken the
    /// starting cash gets the welcome popup 0.8 s later, on every run until they take it.
    /// </summary>
    IEnumerator showMainMenu(float waitTime)
    {

        yield return new WaitForSeconds(waitTime);
        showTopBar();
        mainMenuParent.SetActive(true);

        if (PlayerPrefs.GetInt("StartCashAwarded", 0) == 0)
        {
            Invoke("GiveStartRewardPopup", 0.8f);
        }

    }

    void GiveStartRewardPopup()
    {
        welcomeMsgObj.SetActive(true);
    }

    /// <summary>
    /// Sets StartCashAwarded before the reward so the popup is not offered again, then animates a
    /// 200 coin gain from the local origin.
    /// </summary>
    public void takeStartCashOnClick()
    {
        btnClick.Play();

        PlayerPrefs.SetInt("StartCashAwarded", 1);
        welcomeMsgObj.SetActive(false);
        StartCoroutine(showAddCurrencyParticles(Vector3.zero, 200, 0));
    }

    /// <summary>
    /// Slides the top bar to y -62 over 0.15 s; hideTopBar moves it to y 130.
    /// </summary>
    void showTopBar()
    {
        LeanTween.move(topBar, new Vector3(0, -62f, 0f), 0.15f).setEase(LeanTweenType.linear);
    }


    public void hideTopBar()
    {
        LeanTween.move(topBar, new Vector3(0, 130f, 0f), 0.15f).setEase(LeanTweenType.linear);
    }


    /// <summary>
    /// Opens the first enabled step after the main menu: level selection, else player selection,
    /// else gun selection.
    /// </summary>
    public void nextFromMainMenu()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Level Selection Screen");
        }

        btnClick.Play();

        mainMenuParent.SetActive(false);

        if (hasLevelSelection)
        {
            levelSelectionParent.SetActive(true);
        }
        else if (hasPlayerSelection)
        {
            playerParent.SetActive(true);
        }
        else
        {
            gunParent.SetActive(true);
        }



    }

    /// <summary>
    /// Hides all banners, then goes to player selection, or straight to guns when player selection
    /// is off, and shows the top bar again.
    /// </summary>
    public void nextFromlevelSelection()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Player Selection Screen");
        }

        if (AdsManager.Instance)
        { AdsManager.Instance.HideAllBanners(); }

        btnClick.Play();
        menuState = 1;
        levelSelectionParent.SetActive(false);
        if (hasPlayerSelection)
        {
            playerParent.SetActive(true);
        }
        else
        {
            gunParent.SetActive(true);
        }
        showTopBar();
    }

    public void nextFromPlayerSelection()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Gun Selection Screen");
        }

        btnClick.Play();
        menuState = 1;
        playerParent.SetActive(false);
        gunParent.SetActive(true);
        tempObj = null;
    }

    /// <summary>
    /// Final step: plays the start sound, shows the loading screen, starts the music fade and hides
    /// banners, then loads the scene named Game_Play, which must be in the build's scene list.
    /// </summary>
    public void nextFromGunSelection()
    {
        startGameSound.Play();
        gunParent.SetActive(false);
        loadingScreen.SetActive(true);
        StartCoroutine(fadeOutMusic());

        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnLoading();
            AdsManager.Instance.HideAllBanners();
        }

        SceneManager.LoadScene("Game_Play");
    }



    /// <summary>
    /// Returns through showMainMenu, so the welcome popup check runs again.
    /// </summary>
    public void backFomLevelSelection()
    {
        btnClick.Play();
        menuState = 0;
        levelSelectionParent.SetActive(false);

        StartCoroutine(showMainMenu(0f));
    }

    /// <summary>
    /// Steps back to the nearest enabled earlier screen, mirroring nextFromMainMenu in reverse.
    /// </summary>
    public void backeFromGunSelection()
    {
        btnClick.Play();
        gunParent.SetActive(false);
        if (hasPlayerSelection)
        {
            playerParent.SetActive(true);
        }
        else if (hasLevelSelection)
        {
            levelSelectionParent.SetActive(true);
        }
        else
        {
            mainMenuParent.SetActive(true);

        }
        tempObj = null;
    }

    /// <summary>
    /// num is 1-based: it becomes Globals.currentLevelNumber, and only levelBtns[num - 1] keeps its
    /// next button visible. For example, num 4 marks the fourth entry. Values outside 1 to
    /// levelBtns.Length throw an index exception. It also plays the click sound, including when
    /// Start calls it.
    /// </summary>
    public void levelSelected(int num)
    {
        btnClick.Play();
        Globals.currentLevelNumber = num;
        Debug.Log("Global level" + num);

        for (int i = 0; i < levelBtns.Length; i++)
        {
            levelBtns[i].nextBtn.SetActive(false);
        }
        levelBtns[num - 1].nextBtn.SetActive(true);
    }

    void DisableEffect()
    {
        noCashEffect.SetActive(false);
    }

    /// <summary>
    /// Requests a 100 coin rewarded video when one is ready, and otherwise flashes noCashEffect for
    /// two seconds. Nothing happens when there is no ads manager.
    /// </summary>
    public void watchVideoOnClick()
    {
        btnClick.Play();

        if (AdsManager.Instance)
        {
            if (AdsManager.Instance.hasUnityAds_RewardedVideo())

            {
                // Show video ads
                AdsManager.Instance.OnRewardedVideoCallBack += AdsManager_Instance_OnRewardedVideoCallBack;
                AdsManager.Instance.ShowUnityAds_RewardedVideo(RewardType.Cash, 100);

            }
            else
            {

                noCashEffect.SetActive(true);
                Invoke("DisableEffect", 2);
            }
        }

    }

    /// <summary>
    /// Detaches first, so each video gives at most one reward. Only a completed cash video pays,
    /// and it adds a fixed 100 rather than _valueOfReward.
    /// </summary>
    private void AdsManager_Instance_OnRewardedVideoCallBack(RewardVideoResults _result, RewardType _rewardType, int _valueOfReward)
    {
        AdsManager.Instance.OnRewardedVideoCallBack -= AdsManager_Instance_OnRewardedVideoCallBack;
        if (_rewardType == RewardType.Cash && _result == RewardVideoResults.Completed)
        {
            addCurrency(100);
            if (AdsManager.Instance)
            {
                AdsManager.Instance.SetEvent("Get 100 coins by watching video");
            }

        }
    }

    public void addRewardAfterWatchingAd()
    {
        StartCoroutine(showAddCurrencyParticles(Vector3.zero, 100, 0));

    }

    /// <summary>
    /// Hides every active screen listed in ObjsToHideOnStore but remembers only the last one in
    /// array order, so backFromStore shows just that one again.
    /// </summary>
    public void showStoreOnClick()
    {
        foreach(var obj in ObjsToHideOnStore)
        {
            if (obj.activeInHierarchy)
            {
                obj.SetActive(false);
                tempObj = obj;            
            }
        }
     
        btnClick.Play();

        storeParent.SetActive(true);
    }

    public void backFomPlayerSelection()
    {
        tempObj = null;
        playerParent.SetActive(false);
        if (hasLevelSelection)
        {
            levelSelectionParent.SetActive(true);
        }
        else
        {
            mainMenuParent.SetActive(true);
        }
    }

    public void backFromWeaponSelection()
    {
        tempObj = null;
        gunParent.SetActive(false);
        mainMenuParent.SetActive(true);
    }

    public void backFromGrenadeSelection()
    {
        tempObj = null;
        grenadeParent.SetActive(false);
        gunParent.SetActive(true);
    }

    /// <summary>
    /// Shows the screen recorded by showStoreOnClick again, if there is one; tempObj stays set.
    /// </summary>
    public void backFromStore()
    {
        if(tempObj!=null)
        tempObj.SetActive(true);
        btnClick.Play();

        storeParent.SetActive(false);

    }

    /// <summary>
    /// Indices 1, 2 and 3 buy cp_4, cp_5 and cp_6, which match Globals.cashpack4 to cashpack6, so
    /// the purchase handler recognises them. Any other index does nothing.
    /// </summary>
    public void inAppBtnOnclick(int bundelIndex)
    {
        btnClick.Play();

        if (bundelIndex == 1)
        {
            if (AdsManager.Instance)
            {
                AdsManager.Instance.OnItemPurchased += AdsManager_Instance_OnItemPurchased;
                AdsManager.Instance.PurchaseProduct("cp_4");
            }
        }
        if (bundelIndex == 2)
        {
            if (AdsManager.Instance)
            {
                AdsManager.Instance.OnItemPurchased += AdsManager_Instance_OnItemPurchased;
                AdsManager.Instance.PurchaseProduct("cp_5");
            }
        }

        if (bundelIndex == 3)
        {
            if (AdsManager.Instance)
            {
                AdsManager.Instance.OnItemPurchased += AdsManager_Instance_OnItemPurchased;
                AdsManager.Instance.PurchaseProduct("cp_6");
            }
        }
    }

    /// <summary>
    /// Flips the saved Sound flag (default 1, meaning on) between 1 and 0, then applies it.
    /// </summary>
    public void soundsBtnOnClick()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)

            PlayerPrefs.SetInt("Sound", 0);
        else
            PlayerPrefs.SetInt("Sound", 1);

        Debug.Log("Called");
        
		setUpSound ();
    }


    /// <summary>
    /// Applies the flag globally through AudioListener.volume, so muting silences every source,
    /// including the menu music. Also swaps the button sprite and resets it to native size.
    /// </summary>
    private void setUpSound()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            soundsImg.sprite = soundsOn;
            soundsImg.SetNativeSize();
            AudioListener.volume = 1;
        }
        else
        {
            soundsImg.sprite = soundsOff;
            soundsImg.SetNativeSize();
            AudioListener.volume = 0;
        }
    }

    /// <summary>
    /// Opens the store page built from this app's identifier.
    /// </summary>
    public void rateUsOnClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);

    }

    /// <summary>
    /// Purchases and rewards use the same animation, so the stored total updates about 0.5 s after
    /// this call.
    /// </summary>
    public void addCurrency(int val)
    {
        StartCoroutine(showAddCurrencyParticles(Vector3.zero, val, 0));
    }

    public void moreGamesOnClick()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("More Games Screen");
        }

        mainMenuParent.SetActive(false);
        moreGamesObj.SetActive(true);
    }

    /// <summary>
    /// Loads the saved sensitivity (0.5 when unset) into the slider before the settings panel
    /// opens.
    /// </summary>
    public void settingsOnClick()
    {
        btnClick.Play();
        sensitivitySlider.value = PlayerPrefs.GetFloat("Sensitivity", 0.5f);
        mainMenuParent.SetActive(false);
        settingsObj.SetActive(true);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnSettingsScreen();
        }
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Settings Screen");
        }
    }

    public void backFromSetting()
    {
        btnClick.Play();
        settingsObj.SetActive(false);
        showTopBar();
        mainMenuParent.SetActive(true);
    }

    public void backFromMoreGames()
    {

        moreGamesObj.SetActive(false);
        mainMenuParent.SetActive(true);
    }



    /// <summary>
    /// Saves the current slider value under Sensitivity.
    /// </summary>
    public void OnSensitivityValueChanged()
    {
        PlayerPrefs.SetFloat("Sensitivity", sensitivitySlider.value);
    }

    /// <summary>
    /// Hiding the main menu lets the next BackBtn press find the exit panel and close it.
    /// </summary>
    public void ShowExitPanel()
    {
        Debug.Log("exit");
        mainMenuParent.SetActive(false);
        exitPanel.SetActive(true);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnExitScreen();
        }
    }

    public void backFromExit()
    {
        exitPanel.SetActive(false);
        mainMenuParent.SetActive(true);
    }

    /// <summary>
    /// Logs the exit event before quitting; Application.Quit has no effect in the editor.
    /// </summary>
    public void GameQuit()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Game Exit");
        }
        Application.Quit();
    }

    /// <summary>
    /// The no-cash panel goes back to grenade selection.
    /// </summary>
    public void backFromNoCashPanel()
    {
        noCashPanel.SetActive(false);
        grenadeParent.SetActive(true);
    }

    public void backFromDailyBonus()
    {
        tempObj = null;
        dailyBonusParent.SetActive(false);
        mainMenuParent.SetActive(true);

    }

    /// <summary>
    /// Checks panels in a fixed priority and closes only the first active one, with the store
    /// checked first so it closes before the screens beneath it. Does nothing when none of these
    /// panels is active.
    /// </summary>
    public void BackBtn()
    {
        if (storeParent.activeInHierarchy)
        {
            backFromStore();
        }
        else if (mainMenuParent.activeInHierarchy)
        {
            ShowExitPanel();
        }
        else if (exitPanel.activeInHierarchy)
        {
            backFromExit();
        }
        else if (settingsObj.activeInHierarchy)
        {
            backFromSetting();
        }
        else if (moreGamesObj.activeInHierarchy)
        {
            backFromMoreGames();
        }
        else if (levelSelectionParent.activeInHierarchy)
        {
            backFomLevelSelection();
        }
        else if (playerParent.activeInHierarchy)
        {
            backFomPlayerSelection();
        }
        else if (gunParent.activeInHierarchy)
        {
            backeFromGunSelection();
        }
        else if (noCashPanel.activeInHierarchy)
        {
            backFromNoCashPanel();
        }
        else if (grenadeParent.activeInHierarchy)
        {
            backFromGrenadeSelection();
        }
        else if (dailyBonusParent.activeInHierarchy)
        {
            backFromDailyBonus();
        }
    }

    /// <summary>
    /// Only the MainMenuCash reward type pays out, always 100 coins; value is not used.
    /// </summary>
    void RewardCallback(int value, string rewardType)
    {
        if (rewardType.Equals("MainMenuCash"))
        {
            addRewardAfterWatchingAd();
        }
    }

    public void ChangeConsent()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowConsentPopup();
        }
    }

    /// <summary>
    /// Opens the leaderboard UI only when its manager exists, and logs the screen event separately.
    /// </summary>
    public void showLeaderboardScreen()
    {
        if (LeaderBoardManager.Instance)
        {
            LeaderBoardManager.Instance.ShowLeaderboardUI();
        }

        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Leaderboard Screen");
        }
    }

    public void showAchievementsScreen()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Achievement Screen");
        }
        achievementsScreen.SetActive(true);
    }

    public void showStatScreen()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Statistics Screen");
        }
        statScreen.SetActive(true);
    }

    /// <summary>
    /// Every completed achievement with an uncollected reward raises the count, turns the button
    /// green and appends a space and the running count to its label. Until one is found, other
    /// entries reset the color to white. Does nothing when the ads manager or its save data is
    /// missing.
    /// </summary>
    public void CheckForAchievement()
    {
        achievementCount = 0;
       if(AdsManager.Instance && AdsManager.Instance.saveData)
        {
            foreach (var data in AdsManager.Instance.saveData.gameAchievements)
            {
                if (data.isCompleted && !data.isRewadCollect)
                {
                    print("hhhhhhhhhhhhhhhhhhhhhhhhhhh");
                    achievementCount++;
                    achievementBtn.color = Color.green;
                    achievementBtn.GetComponentInChildren<Text>(true).text = achievementBtn.GetComponentInChildren<Text>(true).text + ' ' + achievementCount;
                }
                else
                {
                    if(achievementCount==0)
                    {
                        print("ppppppppppppppppppppppppppppp");
                        achievementBtn.GetComponentInChildren<Text>(true).text = achievementBtn.GetComponentInChildren<Text>(true).text;
                        achievementBtn.color = Color.white;
                    }
                   
                }
            }
        }

    }
}
