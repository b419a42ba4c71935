using System.Collections;
using UnityEngine;
using UnityEngine.AI;

namespace SelnoRel
{
    /// <summary>
    /// The enemy aircraft: its attacks raise the air-raid alert and hurt the player, and its drops
    /// bring soldiers into the level for the WavesManager.
    /// </summary>
    public class AircraftCR : MonoBehaviour
    {
        public static AircraftCR Instance;

        [Header("Attack")]
        public AntiAirCraftController antiAirCraft;
        public float damage = 10;
        // How long the alert shows before the strike lands.
        public float alertTime = 3;

        [Header("Drop")]
        public WavesManager wavesManager;
        public Transform[] dropPoints;
        public float dropInterval = 1;

        void Awake()
        {
            Instance = this;
        }

        public void Attack()
        {
            StartCoroutine(Strike());
        }

        IEnumerator Strike()
        {
            GameController.Instance.uiController.ActivateAirCraftAlert();
            yield return new WaitForSeconds(alertTime);
            if (antiAirCraft)
            {
                antiAirCraft.ApplyDamage(damage);
            }
            GameController.Instance.uiController.DeActivateAirCraftAlert();
        }

        public void DropSoldiers(int count)
        {
            StartCoroutine(Drop(count));
        }

        /// <summary>
        /// Soldiers land one per dropInterval, taking the drop points in turn; each is registered
        /// with the WavesManager as its spawned enemies are, then sent to a free cover point.
        /// </summary>
        IEnumerator Drop(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Transform point = dropPoints[i % dropPoints.Length];
                GameObject soldier = Instantiate<GameObject>(wavesManager.enemyPrefab, point.position, point.rotation);
                wavesManager.enemies.Add(soldier);
                WavesPoint cover = wavesManager.GetEnemyCoverPoint();
                NavMeshAgent agent = soldier.GetComponent<NavMeshAgent>();
                if (cover && agent)
                {
                    agent.SetDestination(cover.transform.position);
                }
                else if (cover)
                {
                    soldier.transform.position = cover.transform.position;
                }
                yield return new WaitForSeconds(dropInterval);
            }
        }
    }
}
