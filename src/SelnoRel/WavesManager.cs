using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SelnoRel
{
    /// <summary>
    /// This script controlls the enemy and enemy cover points
    /// </summary>
    public class WavesManager : MonoBehaviour
    {
        [Header("Waves")]
        public GameObject enemyPrefab;
        public List<WavesPoint> wavesPoints;
        public Transform spwanPoint;
        public int currentWavesPoint;
        public List<GameObject> enemies;
        public List<int> wavesEnemy;
        public int totalNumberOfEnemy;
        int currentWave;
        GameObject enemy;

        int remainingEnemies;
        public int totalKilledEnemy;
        /// <summary>
        /// This is recalculated from scratch in GetNextWavePermission, so the initial value is
        /// never actually used.
        /// </summary>
        private int nextWaveRequiredKill = 1;
       

        private WavesPoint _cover;

        private void OnEnable()
        {
            totalNumberOfEnemy = TotalEnemyInWaves();

            if (SoundController.Instance) {
                SoundController.Instance.PlaySound(SoundController.SoundType.StartFireOfficer);
            }

        }

        /// <summary>
        /// Gets the enemy cover point from the list. and sets it to be used for next enemy
        /// </summary>
        /// <returns>The enemy cover point.</returns>
        WavesPoint EnemyCoverPoint()
        {
            // Advances the index before reading, so the search begins after the last cover handed
            // out and wraps around to 0.
            currentWavesPoint++;
            if (currentWavesPoint >= wavesPoints.Count)
            {
                currentWavesPoint = 0;
            }
            return wavesPoints[currentWavesPoint];
        }

        /// <summary>
        ///  Gets The Remaining number of enemies in Scene At That time.
        /// </summary>
        /// <returns>The remaining enemy.</returns>
        int GetRemainingEnemy()
        {
            remainingEnemies = 0;
            for (int i = 0; i < enemies.Count; i++)
            {
                if (enemies[i] != null)
                {
                    remainingEnemies++;
                }
            }
            return remainingEnemies;
        }

        /// <summary>
        /// Gets the enemy cover point.  by checking with Remaining Enemy Length so that each enemy has a unique cover.
        /// </summary>
        /// <returns>The enemy cover point.</returns>
        public WavesPoint GetEnemyCoverPoint()
        {
            _cover = null;
            print("cover" + wavesPoints.Count + "remain" + GetRemainingEnemy());
            // A cover is handed out only when there are at least as many cover points as live
            // enemies. Otherwise null is returned, and null is also returned when every point is
            // already in use.
            if (wavesPoints.Count >= GetRemainingEnemy())
            {
                for (int i = 0; i < wavesPoints.Count; i++)
                {
                    _cover = EnemyCoverPoint();
                    if (!_cover.isUsed)
                    {
                        _cover.isUsed = true;
                        return _cover;
                    }
                    else
                    {
                        _cover = null;
                        print("loop");
                    }
                }
                
            }
             
            return _cover;
        }

        /// <summary>
        /// Starts the ShowWave coroutine
        /// </summary>
        public void ShowEnemyWave()
        {
            // Stopping by name only affects coroutines started by name, so it does not stop a
            // ShowWave already started from an IEnumerator.
            StopCoroutine("ShowWave");
            StartCoroutine(ShowWave());
        }
        /// <summary>
        /// This is to spawn new Waves of Enemy. 
        /// </summary>
        /// <returns>wait for few sec and create new waves in future.</returns>
        IEnumerator ShowWave()
        {
            if (totalKilledEnemy >= totalNumberOfEnemy)
            {
                yield break;
            }

            // The first wave is delivered by the aircraft drop rather than spawned here.
            if (currentWave.Equals(0) && wavesEnemy.Count > 0)
            {
                print("wave count :" + wavesEnemy[currentWave]);
                AircraftCR.Instance.DropSoldiers(wavesEnemy[currentWave]);
                currentWave++;
            }
            else if (currentWave > 0 && wavesEnemy.Count > currentWave && GetNextWavePermission())
            {
                for (int j = 0; j < wavesEnemy[currentWave]; j++)
                {
                    enemy = Instantiate<GameObject>(enemyPrefab, spwanPoint.position, enemyPrefab.transform.rotation);
                    enemies.Add(enemy);
                    // Enemies spawn one per second at the same point so they do not pile on top of
                    // each other.
                    yield return new WaitForSeconds(1f);
                }
                currentWave++;
                print("i am here");
                   AircraftCR.Instance.Attack();
            }
            else if (GetNextWavePermission())
            {
                Debug.Log(currentWave + " Waves Enemy Greater Then instantiate Point ...check in Waves");
            }         
            StopCoroutine(ShowWave());
        }
        /// <summary>
        /// Update every time the player kills an enemy 
        /// </summary>
        public void OnEnemyDead()
        {
            totalKilledEnemy++;
            ShowEnemyWave();
        }
        /// <summary>
        /// Gets the next wave permission  by Checking the Total number of enemies in Previous Wave 
        /// </summary>
        /// <returns><c>true</c> next wave for  enemy should be started, <c>false</c> next wave conditions are not met</returns>
        bool GetNextWavePermission()
        {
            nextWaveRequiredKill = 0;
            for (int i = 0; i < currentWave; i++)
            {
                nextWaveRequiredKill += wavesEnemy[i];            
            }
            // This is called right after a kill is counted, so the wave is released on exactly
            // the kill that clears the previous waves. For example, with waves 3 and 4, wave 2
            // starts at the third kill. Any other count, including overshoot, returns false.
            if (nextWaveRequiredKill == totalKilledEnemy)
            {
                print("Required Kills True :" + nextWaveRequiredKill);
                return true;
            }
            else
            {
                print("Required Kills False:" + nextWaveRequiredKill);
            }
            return false;
        }

        /// <summary>
        /// Gets the total enemy in Total Waves list.
        /// </summary>
        /// <returns>The enemy in waves count.</returns>
        int TotalEnemyInWaves()
        {
            int total = 0;
            for (int i = 0; i < wavesEnemy.Count; i++)
            {
                total += wavesEnemy[i];
            }
            // A total of zero means the level has no enemies, so an end condition based on kills
            // could never be reached.
            if (total == 0)
            {
                Debug.LogError("Please insert Enemy in Waves list...");
            }
            return total;
        }
    }  
}
