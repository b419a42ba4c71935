/*
 * Scene-wide singleton that sets up the chosen player and level, updates HUD counters, runs the
 * mission end and scene-change flow, offers a sniper through a rewarded video, and swaps between
 * on-foot, car and anti-aircraft control. Awake picks the player from Globals and then activates
 * the level from Globals.currentLevelNumber. Kill, headshot and bomb events update the UI
 * controller, then UpdateStatsAndAchievements writes to AdsManager save data when an AdsManager
 * exists. Other components reach it through Instance; CameraHandler registers itself there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SelnoRel;

public class GameController : MonoBehaviour {

    /// <summary>
    /// Cached singleton; Instance fills it lazily.
    /// </summary>
    private static GameController _instance;
    public GameObject[] Players;
    public int selectedPlayer;
    public CameraRig mainControllerCamera;
    [HideInInspector]
    public Transform playerHead;
    [HideInInspector]
    public CameraHandler cameraHandler;
    [HideInInspector]
    public GameObject mainCamera;
    [HideInInspector]
    public UI_Aim uiAim;

    public RFPSUIController uiController;

    public GameObject hud;
    public GameObject loadingScreen;
    public PlayerInventory.InventoryDetail inventoryDetail;

    [HideInInspector]
    public LevelHandler currentLevel;
    public List<LevelHandler> levels;
    public bool testLevel;
    public bool isTestPlayer;
    public int testPlayerIndex;
    public int level = 1;

    public Sprite sniperImage;
    public AntiAirCraftController antiAirCraftController;
    public Transform currentActivePlayerTransform;

    public Text grenadeText;
    int grenadeCount;

    public Material sky;
    public Camera cam;
    public GameObject noCashEffect;

    [Header("---Switch Controls--")]
    public Transform playerTarget;
    public GameObject mainController;
    public GameObject malePlayer;
    public GameObject femalePlayer;
    public GameObject carHud;
    public GameObject playerHud;
    public GameObject FadeImg;
    public GameObject[] water;
    public GameObject driveCarBtn;
    public GameObject FPSplayer;
    public GameObject FPSMain;
    public Camera divisionCamera;
    public Transform playerTempPos;
    public bl_MiniMap map;
    public bool isWalk = true;
    float playerFarClipPlane;

    public static GameController Instance
    {
        get
        {
            // Unity's overloaded bool test on objects means a destroyed instance also triggers a
            // new FindObjectOfType search; the result is null if the scene has no GameController.
            if (!_instance)
            {
                _instance = FindObjectOfType<GameController>();
            }

            return _instance;
        }
    }

    // Use this for initialization
    [HideInInspector]
    void Awake()
    {
        // The order matters: SetLevel moves mainController, which SetPlayer assigns.
        SetPlayer();
        SetLevel();
    }

    private void SetPlayer()
    {
        // Globals.currentPlayer indexes Players directly, so a value outside the array throws.
        selectedPlayer = Globals.currentPlayer;

        mainController = Players[selectedPlayer];
        mainControllerCamera.target = Players[selectedPlayer].transform;
        // In test mode the selected player is hidden first; if testPlayerIndex equals
        // selectedPlayer, the branch below turns it back on.
        Players[selectedPlayer].SetActive(!isTestPlayer);

        // Whichever branch runs sets mainController, the camera rig target and
        // currentActivePlayerTransform to the same player.
        if (isTestPlayer)
        {
            mainController = Players[testPlayerIndex];
            mainControllerCamera.target = Players[testPlayerIndex].transform;
            Players[testPlayerIndex].SetActive(true);

            currentActivePlayerTransform = Players[testPlayerIndex].transform;
        }
        else
        {
            mainController = Players[selectedPlayer];
            mainControllerCamera.target = Players[selectedPlayer].transform;
            Players[selectedPlayer].SetActive(true);
            currentActivePlayerTransform = Players[selectedPlayer].transform;
        }

    }

    internal void UpdateBombDefuseUI(int bombDefused, int totalBombsToDefuse)
    {
        uiController.UpdateBombDefuseCounter(bombDefused, totalBombsToDefuse);

        // Records one bomb defused; among the positional flags only bombDefused is true.
        UpdateStatsAndAchievements(1, false, false, false, false, false, true);
    }

    public void SetLevel()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Level " + Globals.currentLevelNumber + " started");
        }
        level = Globals.currentLevelNumber;
        // Level numbers are 1-based, so level 3 uses levels[2]; a level of 0 or beyond the list
        // count throws.
        currentLevel = levels[level - 1];
        currentLevel.gameObject.SetActive(true);

        mainController.transform.position = currentLevel.playerStartingPosition.transform.position;

        Quaternion quaternion = Quaternion.identity;

        // The level's Euler angles become the player's starting rotation.
        quaternion.eulerAngles = currentLevel.startRotationAngles;

        mainController.transform.rotation = quaternion;

        // Both water objects are enabled for every level except level 1, so water needs at least
        // two entries.
        if (Globals.currentLevelNumber != 1)
        {
            water[0].SetActive(true);
            water[1].SetActive(true);
        }

    }

    // Use this for initialization
    void Start()
    {
        // The saved grenade count defaults to 2 when the key is absent.
        grenadeCount = PlayerPrefs.GetInt("Grenades", 2);
        updateGrenadeCount();
    }

    public void ChangeSky()
    {
        RenderSettings.skybox = sky;
        // Requires an AmplifyColorEffect component on cam.
        cam.GetComponent<AmplifyColorEffect>().enabled = true;
    }

    public void updateGrenadeCount()
    {
    }

    public void UpdateUI(int killedEnemies, int totalEnemies, bool isHeadshot, bool start)
    {
        // The initial call only refreshes the counter and records no kill.
        if (start)
        {
            uiController.UpdateEnemiesCounter(killedEnemies, totalEnemies);
            return;

        }
        uiController.UpdateEnemiesCounter(killedEnemies, totalEnemies);

        if (isHeadshot)
        {
            // A headshot passes enemyKill and isHeadShot; a plain kill passes only enemyKill.
            UpdateStatsAndAchievements(1, true, false, true);
        }
        else
        {
            UpdateStatsAndAchievements(1, true);
        }
    }

    public void OnMissionComplete()
    {
        SoundController.Instance.PlaySound(SoundController.SoundType.LevelComplete);
        // The sound plays now; MissionComplete shows the completion screen 2 seconds later.
        StartCoroutine(MissionComplete());
    }

    IEnumerator MissionComplete()
    {
        yield return new WaitForSeconds(2f);

        Debug.Log("current level : " + Globals.currentLevelNumber);

        uiController.OnMissionComplete(currentLevel.levelCompleteDetails);
        StopCoroutine("MissionComplete");
    }

    public void OnMissionFailed()
    {
        // When the UI reports that time ran out, the fail text is overwritten with a fixed message
        // before the delayed fail screen reads it.
        if (uiController.isTimefinished)
            currentLevel.levelFailDetails = "时间到了，你需要在每一个动作上都快而敏捷，以节省时间";
        SoundController.Instance.PlaySound(SoundController.SoundType.Click);
        // The HUD hides at once; the fail screen appears 2 seconds later through MissionFailed.
        hud.SetActive(false);
        StartCoroutine(MissionFailed());
    }

    IEnumerator MissionFailed()
    {
        yield return new WaitForSeconds(2f);

        uiController.OnMissionFailed(currentLevel.levelFailDetails);
        StopCoroutine("MissionFailed");
    }

    public void RestartLevel()
    {
        loadingScreen.SetActive(true);

        SoundController.Instance.PlaySound(SoundController.SoundType.Click);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnReplayButton();
        }
        // Reloads the gameplay scene with Globals.currentLevelNumber unchanged, so the same level
        // starts again.
        SceneManager.LoadScene("Game_Play");
    }

    public void OnHomeButton()
    {
        loadingScreen.SetActive(true);

        SoundController.Instance.PlaySound(SoundController.SoundType.Click);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnHomeButton();
        }
        SceneManager.LoadScene("Main_Menu");
    }

    public void OnNextButton()
    {
        loadingScreen.SetActive(true);

        SoundController.Instance.PlaySound(SoundController.SoundType.Click);

        // Levels cycle from 1 to 5: 5 wraps to 1, any lower value adds one (3 becomes 4). SetLevel
        // in the reloaded scene reads the new number.
        if (Globals.currentLevelNumber >= 5)
        {
            Globals.currentLevelNumber = 1;
        }
        else
        {
            Globals.currentLevelNumber = Globals.currentLevelNumber + 1;
        }

        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnNextButton();
        }
        SceneManager.LoadScene("Game_Play");
    }

    public void SniperPopup()
    {
        // Both handlers attach to the static YesButton event, and each handler detaches both
        // again.
        PopUpSystem.Instance.ShowPopUp("Take Sniper", "Watch Video", "No Thanks", "Enemies are too far. Watch video and get a sniper to take them down", null, false);
        PopUpSystem.YesButton += WatchVideo;
        PopUpSystem.YesButton += EndPopup;
    }

    void WatchVideo()
    {
        if (AdsManager.Instance)
        {
            // The reward callback is attached before the ad is shown. When no ad is ready, the
            // no-cash effect shows for 2 seconds instead.
            if (AdsManager.Instance.hasUnityAds_RewardedVideo())
            {
                AdsManager.Instance.OnRewardedVideoCallBack += Instance_OnRewardedVideoCallBack;
                AdsManager.Instance.ShowUnityAds_RewardedVideo(RewardType.Sniper, 100);
            }
            else
            {
                noCashEffect.SetActive(true);
                Invoke("DisableEffect", 2f);
            }
        }
        PopUpSystem.YesButton -= WatchVideo;
        PopUpSystem.YesButton -= EndPopup;
    }

    private void Instance_OnRewardedVideoCallBack(RewardVideoResults _result, RewardType _rewardType, int _valueOfReward)
    {
        // Only a completed Sniper reward reveals the gun buttons; the handler detaches after any
        // result, so it reacts once per ad shown.
        if ((RewardType.Sniper == _rewardType))
        {
            if (_result == RewardVideoResults.Completed)
            {
                uiController.showGunButtons();

                if (AdsManager.Instance)
                {
                    AdsManager.Instance.SetEvent("Get Health after watching video");
                }
            }
        }
        AdsManager.Instance.OnRewardedVideoCallBack -= Instance_OnRewardedVideoCallBack;
    }

    void DisableEffect()
    {
        noCashEffect.SetActive(false);
    }

    public void EndPopup()
    {
        // Hides whichever popup PopUpSystem reports as active.
        PopUpSystem.Instance.getActivePopup().SetActive(false);
        PopUpSystem.YesButton -= WatchVideo;
        PopUpSystem.YesButton -= EndPopup;
    }

    public void OnNextCover()
    {
    }

    public void AddHeadShot()
    {
        uiController.headshotEffect.SetActive(true);
    }

    //KillCount
    //DinoKill
    //HeadShots
    //StarsCollected
    //AirCraftDestroyed
    public void UpdateStatsAndAchievements(int value, bool enemyKill = false, bool dinoKill = false, bool isHeadShot = false, bool star = false, bool airCraftDestroyed = false, bool bombDefused = false)
    {
        // Only the first matching branch runs, in this order: headshot kill, kill, dino kill,
        // star, aircraft, bomb. For example, enemyKill and star both true updates only kill
        // counters, and isHeadShot without enemyKill records nothing. Nothing is recorded without
        // an AdsManager.
        if (AdsManager.Instance)
        {
            if (enemyKill && isHeadShot)
            {
                // A headshot kill advances the four plain-kill achievements plus four headshot
                // achievements, then both the EnemyKill and HeadShots statistics, all by value.
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.Assault, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.ShockTrooper, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.ProfessionalKiller, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.LoneWolf, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.GlassEye, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.SharpShooter, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.MarksMan, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.HeadHunter, value);

                AdsManager.Instance.saveData.UpdateStatistics(Belderix.Statistics.Type.EnemyKill, value);
                AdsManager.Instance.saveData.UpdateStatistics(Belderix.Statistics.Type.HeadShots, value);

            }
            else if (enemyKill)
            {
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.Assault, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.ShockTrooper, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.ProfessionalKiller, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.LoneWolf, value);

                AdsManager.Instance.saveData.UpdateStatistics(Belderix.Statistics.Type.EnemyKill, value);
            }
            else if (dinoKill)
            {
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.DinoHunter, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.Butcher, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.Hardcore, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.Predator, value);

                AdsManager.Instance.saveData.UpdateStatistics(Belderix.Statistics.Type.DinoKill, value);
            }
            else if (star)
            {
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.Raider, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.Conqueror, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.GuardianAngel, value);
                AdsManager.Instance.saveData.UpdateAchievements(Belderix.Achievements.Type.Champion, value);

                AdsManager.Instance.saveData.UpdateStatistics(Belderix.Statistics.Type.StarsCollected, value);

            }
            else if (airCraftDestroyed)
            {
                // Aircraft and bomb events update statistics only, with no achievements.
                AdsManager.Instance.saveData.UpdateStatistics(Belderix.Statistics.Type.AirCraftDestroyed, value);

            }
            else if (bombDefused)
            {
                AdsManager.Instance.saveData.UpdateStatistics(Belderix.Statistics.Type.BombsDefused, value);

            }
        }
    }

    public void EnterCar()
    {
        // SwitchToCar is an iterator, so it only runs when started as a coroutine.
        StartCoroutine(SwitchToCar());
    }

    public IEnumerator SwitchToCar()
    {
        // The player HUD and car button hide and the fade starts; after 2 seconds the car HUD
        // appears and the player is moved to playerTempPos with zero rotation.
        playerHud.SetActive(false);
        driveCarBtn.SetActive(false);
        FadeImg.GetComponent<FadeInController>().enabled = true;


        yield return new WaitForSeconds(2f);

        carHud.SetActive(true);
        mainController.transform.position = playerTempPos.position;
        mainController.transform.eulerAngles = new Vector3(0, 0, 0);
        // The far clip plane is saved and then set to 0.1 so the camera draws almost nothing;
        // SwitchToPlayer restores it. Untagging also removes the camera from Camera.main lookups.
        playerFarClipPlane = cam.farClipPlane;
        cam.farClipPlane = 0.1f;
        FadeImg.GetComponent<FadeOutController>().enabled = true;

        cam.gameObject.tag = "Untagged";
    }

    public void ExitCar()
    {
        StartCoroutine(SwitchToPlayer());
    }

    public IEnumerator SwitchToPlayer()
    {
        carHud.SetActive(false);
        FadeImg.GetComponent<FadeInController>().enabled = true;

        yield return new WaitForSeconds(2f);

        playerHud.SetActive(true);
        // The minimap follows the player camera again before the saved clip distance and
        // MainCamera tag are restored.
        map.m_Target = cam.transform.gameObject;
        FadeImg.GetComponent<FadeOutController>().enabled = true;
        cam.farClipPlane = playerFarClipPlane;
        cam.gameObject.tag = "MainCamera";
        driveCarBtn.SetActive(true);
    }

    /// <summary>
    /// The values 1 and 2 match the cases in the int overload; any other int matches no case and
    /// changes nothing.
    /// </summary>
    public enum PlayerController { mainController = 1, antiAirCraftController = 2 }

    public void SwitchController(PlayerController controller)
    {
        SwitchController((int)controller);
    }

    public void SwitchController(int index)
    {
        switch (index)
        {
            case (int)PlayerController.mainController:
                mainController.SetActive(true);
                mainControllerCamera.gameObject.SetActive(true);
                // On foot, the minimap follows divisionCamera, the main buttons show and the
                // anti-aircraft buttons hide.
                map.m_Target = divisionCamera.gameObject;
                for (int i = 0; i < uiController.mainControllerButtons.Length; i++)
                {
                    uiController.mainControllerButtons[i].SetActive(true);
                }


                for (int i = 0; i < uiController.anitAirCraftControllerButtons.Length; i++)
                {
                    uiController.anitAirCraftControllerButtons[i].SetActive(false);
                }
                // The anti-aircraft controller is released and tracking returns to the main
                // controller.
                antiAirCraftController.ControlDeActive();
                currentActivePlayerTransform = mainController.transform;
                break;
            case (int)PlayerController.antiAirCraftController:
                mainController.SetActive(false);
                mainControllerCamera.gameObject.SetActive(false);
                for (int i = 0; i < uiController.mainControllerButtons.Length; i++)
                {
                    uiController.mainControllerButtons[i].SetActive(false);
                }

                for (int i = 0; i < uiController.anitAirCraftControllerButtons.Length; i++)
                {
                    uiController.anitAirCraftControllerButtons[i].SetActive(true);
                }
                currentActivePlayerTransform = antiAirCraftController.transform;
                // The anti-aircraft camera is enabled and becomes the minimap target before
                // control passes to that controller.
                antiAirCraftController.mainCamera.gameObject.SetActive(true);
                map.m_Target = antiAirCraftController.mainCamera.gameObject;
                antiAirCraftController.ControlActive();
                break;
        }
    }
}
