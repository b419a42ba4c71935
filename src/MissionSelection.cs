/*
 * Drives the mission select screen. At Start it registers itself with MainMenuController, reads
 * the current and unlocked mission numbers from PlayerPrefs, refreshes each mission button and
 * records the pop-up's placed position as the animation's end point. Clicking a mission fills the
 * pop-up and animates it from the button's position and zero scale to that end point and full
 * scale. Play stores the chosen mission and asks the menu to show the loading screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MissionSelection : MonoBehaviour
{
    public List<MissionDetail> missions;

    public MissionPopUp missionPopUp;

    public int currentMission;

    public int unlockedMission;

    public MissionSelection()
    {

    }

    void Start()
    {

        MainMenuController.Instance.missionSelection = this;

        currentMission = PlayerPrefs.GetInt("CurrentMission", 1);
        unlockedMission = PlayerPrefs.GetInt("UnlockedMission", 1);

        for (int i = 0; i < missions.Count; i++)
        {
            if (missions[i])
            {
                missions[i].SetMissionDetail(unlockedMission);
            }
        }
        // This must run before any ShowPopUp, because the animation moves toward endPosition; the
        // value is taken from the pop-up as laid out in the scene.
        missionPopUp.endPosition = missionPopUp.PopUp.transform.position;
    }

    public void OnPlayButtonClick()
    {
        // Saved so MissionCompleted can later read it under the same key.
        PlayerPrefs.SetInt("CurrentMission", currentMission);
        MainMenuController.Instance.OnLoadLevelAditive(currentMission);
    }

    #region POP_UP_MOVEMENT

    public void ShowPopUp(MissionDetail detail)
    {
        // Set even for locked missions, but in that case the play button is hidden.
        currentMission = detail.no;
        if (detail.isLocked)
        {
            missionPopUp.playButton.SetActive(false);
            missionPopUp.titleText.text = "LOCKED";
        }
        else
        {
            missionPopUp.playButton.SetActive(true);
            missionPopUp.titleText.text = "MISSION :" + currentMission.ToString();
        }
        missionPopUp.PopUp.SetActive(true);
        missionPopUp.bgImage.sprite = detail.bgSprite;
        missionPopUp.startScale = Vector3.zero;
        missionPopUp.startPosition = detail.transform.position;
        // Resets progress so that each opening starts again from the clicked button.
        lerpTime = 0.0f;
        PlayPopUpAnimation();
    }

    void PlayPopUpAnimation()
    {
        // Stops any running pop-up animation so that two runs do not both move the transform.
        StopAllCoroutines();
        StartCoroutine(_PlayPopUpAnimation());

    }

    private float lerpTime;
    /// <summary>
    /// Each run adds deltaTime × speed to lerpTime, moves and scales the pop-up, waits one frame,
    /// and starts a new run while lerpTime &lt; 1. At speed 4 and 60 fps this takes about 15
    /// frames. Vector3.Lerp clamps t, so the last step stays at the target.
    /// </summary>
    IEnumerator _PlayPopUpAnimation()
    {
        lerpTime += Time.deltaTime * missionPopUp.speed;

        missionPopUp.PopUp.transform.position = Vector3.Lerp(missionPopUp.startPosition, missionPopUp.endPosition, lerpTime);
        missionPopUp.PopUp.transform.localScale = Vector3.Lerp(missionPopUp.startScale, Vector3.one, lerpTime);
        yield return null;
        if (lerpTime < 1)
        {
            StopCoroutine("_PlayPopUpAnimation");
            StartCoroutine(_PlayPopUpAnimation());
        }
        else { StopCoroutine("_PlayPopUpAnimation"); }
    }
    [System.Serializable]
    public class MissionPopUp
    {
        public GameObject PopUp;
        public Text titleText;
        public Image bgImage;
        public GameObject playButton;

        [HideInInspector]
        public Vector3 startPosition;

        [HideInInspector]
        public Vector3 endPosition;

        [HideInInspector]
        public Vector3 startScale;

        [Header("Animation")]
        [Range(1, 10)]
        public float speed = 1;
    }
    #endregion POP_UP_MOVEMENT
}
