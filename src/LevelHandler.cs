/*
 * Tracks mission progress for a level and calls into gc. Depending on the mission flags, Start
 * sets up counters. Kills and defused bombs are counted as they are reported, and
 * OnMissionComplete is called when a target is reached. Enemy wave objects are activated one at a
 * time as each wave's kill quota is met. OnEnable registers the first enabled instance as the
 * static instance and, for air-raid levels, starts a coroutine that keeps restarting itself to
 * drive the aircraft controller. Awake deactivates the listed objects.
 */
using System.Collections;
using System.Collections.Generic;
using SelnoRel;
using UnityEngine;
using UnityEngine.UI;

public class LevelHandler : MonoBehaviour
{
    /// <summary>
    /// Only the first enabled instance is stored; later instances leave it unchanged.
    /// </summary>
    public static LevelHandler instance;

    public Transform playerStartingPosition;
    public Vector3 startRotationAngles;

    private int currentWaveIndex;
    private int levelTotalWaves;

    public int levelKilledEnemies;

    public int headShotKilled;

    public GameObject[] ObjsToHide;

    public string levelStartDetails;

    public string levelCompleteDetails;
    public string levelFailDetails;

    public bool isKillEnemies;

    public bool isDefuseBomb;

    public bool isLimitedTime;

    public SelnoRel.AircraftCR airCraftController;

    public bool isAirCraftRaid;
    public GameController gc;

    public int TotalEnemies;

    private int killedEnemies;

    public float totalTime = 180;

    public GameObject[] EnemyWaves;
    /// <summary>
    /// WavesIndex[i] is the number of kills that finishes wave i, which is the wave whose object is
    /// EnemyWaves[i].
    /// </summary>
    public int[] WavesIndex;
    private int currentWave;
    /// <summary>
    /// Kills in the current wave only; this is reset to 0 when the wave advances.
    /// </summary>
    private int enemyKilledInWave;

    public int totalBombsToDefuse;

    private int bombDefused;

    private void OnEnable()
    {
        if (instance == null)
        {
            instance = this;
        }

        if (isAirCraftRaid)
        {
            StartCoroutine(AirRaid());
        }
    }

    /// <summary>
    /// While a controller exists it attacks twice, 5 seconds apart, waits 35 seconds and then
    /// starts a fresh copy of itself. Without a controller it looks one up and restarts 5 seconds
    /// later.
    /// </summary>
    IEnumerator AirRaid()
    {
        if (airCraftController)
        {
            airCraftController.Attack();
            yield return new WaitForSeconds(5f);
            airCraftController.Attack();
            yield return new WaitForSeconds(35f);
            StopCoroutine(AirRaid());
            StartCoroutine(AirRaid());
        }
        else
        {
            airCraftController = FindObjectOfType<AircraftCR>();
            yield return new WaitForSeconds(5f);
            StopCoroutine(AirRaid());
            StartCoroutine(AirRaid());
        }
    }

    private void Awake()
    {
        // Each listed object is deactivated once, when this component wakes.
        foreach (GameObject go in ObjsToHide)
        {
            go.SetActive(false);
        }
    }

    private void Start()
    {
        if (isKillEnemies)
        {
            gc.uiController.ShowTotalEnemies();
            gc.UpdateUI(killedEnemies, TotalEnemies, false, true);
        }

        if (isDefuseBomb)
        {
            gc.uiController.ShowBombDefusedPanel();
            gc.uiController.UpdateBombDefuseCounter(bombDefused, totalBombsToDefuse);
            gc.uiController.SetTotalTime(totalTime);
        }

        if (isLimitedTime)
        {
            gc.uiController.SetTotalTime(totalTime);
        }
    }

    public int getCurrentWaveIndex()
    {
        return currentWaveIndex;
    }

    #region CHALLENGE_KILL_ENEMIES_MISSIONS

    /// <summary>
    /// Called once per enemy kill. Kills count toward the level total and toward the current wave
    /// separately. For example, with WavesIndex {3,4} and two waves, the third kill schedules
    /// EnemyWaves[1]. The last wave never advances, because currentWave + 1 is no longer less than
    /// the length.
    /// </summary>
    public void UpdateEnemyKillCount(bool isHeadshot)
    {
        killedEnemies++;
        gc.UpdateUI(killedEnemies, TotalEnemies, isHeadshot, false);
        // The check is met once the count reaches or passes TotalEnemies.
        if (killedEnemies >= TotalEnemies)
        {
            gc.OnMissionComplete();
        }

        enemyKilledInWave++;
        if (enemyKilledInWave == WavesIndex[currentWave] && currentWave + 1 < EnemyWaves.Length)
        {
            enemyKilledInWave = 0;
            currentWave++;
            // The method is invoked by name after 1.5 s and reads currentWave at that moment,
            // which has already been incremented.
            Invoke("generateNextWave", 1.5f);
        }
    }

    #endregion CHALLENGE_KILL_ENEMIES_MISSIONS

    #region DEFUSE_BOMB_MISSIONS

    /// <summary>
    /// Called once per defused bomb. It updates the counter display and completes the mission once
    /// totalBombsToDefuse is reached.
    /// </summary>
    public void UpdateBombDefuseCount()
    {
        bombDefused++;
        gc.UpdateBombDefuseUI(bombDefused, totalBombsToDefuse);
        if (bombDefused >= totalBombsToDefuse)
        {
            gc.OnMissionComplete();
        }
    }

    #endregion DEFUSE_BOMB_MISSIONS

    private void generateNextWave()
    {
        // Activates the wave at currentWave, which UpdateEnemyKillCount advanced before scheduling
        // this call.
        EnemyWaves[currentWave].SetActive(true);
    }
}
