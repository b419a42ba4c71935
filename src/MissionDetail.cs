/*
 * A mission button. SetMissionDetail compares the mission number with the unlocked count and shows
 * either the title with the unlock sprite or "Locked" with the lock sprite, setting isLocked to
 * match. OpenMission hands this detail to MissionSelection, which shows the pop-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionDetail : MonoBehaviour
{
    public int no;
    public Sprite bgSprite;
    public Image iconImage;
    public Sprite lockSprite;
    public Sprite unlockSprite;
    public Text titleText;
    public string title;
    public bool isLocked;

    public MissionSelection missionSelection;

    void Start()
    {
    }


    public void SetMissionDetail(int unlockedMission)
    {
        // Missions numbered up to the unlocked count are playable; with 3 unlocked, mission 3 is
        // open and mission 4 is locked.
        if (no <= unlockedMission)
        {
            if (titleText){ titleText.text = title; }
            if(iconImage){ iconImage.sprite = unlockSprite; }
            isLocked = false;
        }
        else
        {
            isLocked = true;
            if (titleText){ titleText.text = "Locked"; }
            if (iconImage){ iconImage.sprite = lockSprite; }
        }
    }

    public void OpenMission()
    {
        if (!missionSelection){ return; }

        missionSelection.ShowPopUp(this);
    }
}
