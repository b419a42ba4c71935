/*
 * Handles the mission success screen. At Start it reads the current and unlocked mission numbers,
 * unlocks the next mission if the newest one was just finished, and freezes the game with
 * Time.timeScale = 0. Each button sets timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SelnoRel
{
    public class MissionCompleted : MonoBehaviour
    {
        public Text cashText;
        public Text goldText;
        public Text headShotText;
        public Image[] stars;
        int currentMission;
        int unlockedMission;
        void Start()
        {
            SetMissionCompleteValue();
        }

        public void SetMissionCompleteValue()
        {
            currentMission = PlayerPrefs.GetInt("CurrentMission", 1);
            unlockedMission = PlayerPrefs.GetInt("UnlockedMission", 1);
            print("current mission " + currentMission + "unlockedMission" + unlockedMission);
            // If current and unlocked are both 3, this stores 4; replaying mission 2 with 3
            // unlocked changes nothing.
            if (currentMission >=  unlockedMission)
            {
                unlockedMission++;
                PlayerPrefs.SetInt("UnlockedMission", unlockedMission);
            }

            // With a count of 0 the loop below activates no stars.
            activeStars(0);
            // Scaled time stays stopped until one of the buttons sets it back to 1.
            Time.timeScale = 0;
        }

        public void OnRestartButtonClick()
        {
            Time.timeScale = 1;
        }

        public void OnNextButtonClick()
        {
            Time.timeScale = 1;
        }

        public void OnHomeButtonClick()
        {
            Time.timeScale = 1;
        }

        /// <summary>
        /// Activates the first count star images; count must not exceed stars.Length.
        /// </summary>
        void activeStars(int count)
        {
            for (int i = 0; i < count; i++)
            {
                stars[i].gameObject.SetActive(true);
            }
        }
    }
}
