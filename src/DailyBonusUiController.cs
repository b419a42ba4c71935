using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Seven-day reward panel. RewardImages and RewardAmount need at least seven entries, day 1 at
/// index 0. Each button's child 0 is the collected marker and child 1 a Text for the amount.
/// </summary>
public class DailyBonusUiController : MonoBehaviour
{
    CheckDailyBonuns refCheckDailyBonus;
    public List <Button> RewardImages;
    public List<int> RewardAmount;
    public GameObject CoinsEffect;
    public AudioClip CoinSound;
    public GameObject MenuParent;
	// Use this for initialization
	void Start ()
    {
		
	}
    void Awake()
    {
        // Without a CheckDailyBonuns in the scene, the setup below is skipped.
        refCheckDailyBonus = FindObjectOfType<CheckDailyBonuns>();
        if (refCheckDailyBonus != null)
        {
           int collectedDays= refCheckDailyBonus.CurrentGiftStatus();

            for (int i = 0; i < 7; i++)//Grab buttons with their images
            {

                // Only ActiveRewardImage re-enables a button, and only the one for the next day.
                RewardImages[i].interactable = false;//disable all buttons so that user cannot press them

       
                RewardImages[i].gameObject.transform.GetChild(1).transform.gameObject.GetComponent<Text>().text = "x" + RewardAmount[i];
                print("name is :" + RewardImages[i].gameObject.transform.GetChild(1).transform.gameObject.name);
            }
            if (collectedDays!=0)
            {
               // collectedDays runs 0 to 6 because the counter wraps after day seven, so markers 0
               // to collectedDays-1 are shown.
               for (int i=0;i<collectedDays;i++)//Check for the activated image
                {
                    RewardImages[i].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);//activate 
                }
            }
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    /// <summary>
    /// Closing without collecting leaves the counter and stored time unchanged, so the panel
    /// returns on the next start.
    /// </summary>
    public void ClosePress()
    {
        gameObject.SetActive(false);

        MenuParent.SetActive(true);
    }
    //function for collecting reward on day 1
    public void RewardCollected_Day1()
    {
        // The counter advances before the panel hides, so the next opening enables the following
        // day.
        refCheckDailyBonus.RewardCollected(RewardAmount[0]);
        RewardImages[0].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[0].interactable = false;

        ShowCoins_Effect_And_Sound(0);
    }
    //function for collecting reward on day 2
    public void RewardCollected_Day2()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[1]);
        RewardImages[1].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[1].interactable = false;
        ShowCoins_Effect_And_Sound(1);
    }
    //function for collecting reward on day 3
    public void RewardCollected_Day3()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[2]);
        RewardImages[2].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[2].interactable = false;
        ShowCoins_Effect_And_Sound(2);

    }
    //function for collecting reward on day 4
    public void RewardCollected_Day4()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[3]);
        RewardImages[3].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[3].interactable = false;
        ShowCoins_Effect_And_Sound(3);
    }
    //function for collecting reward on day 5
    public void RewardCollected_Day5()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[4]);
        RewardImages[4].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[4].interactable = false;
        ShowCoins_Effect_And_Sound(4);
    }
    //function for collecting reward on day 6
    public void RewardCollected_Day6()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[5]);
        RewardImages[5].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[5].interactable = false;
        ShowCoins_Effect_And_Sound(5);
    }
    //function for collecting reward on day 7
    public void RewardCollected_Day7()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[6]);
        RewardImages[6].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[6].interactable = false;
        ShowCoins_Effect_And_Sound(6);
    }
    //function for showing coins effect and play sond while button is pressed
    public void ShowCoins_Effect_And_Sound(int id)
    {
        GameObject coinsEffect= Instantiate(CoinsEffect, transform.position, Quaternion.identity);
        coinsEffect.transform.parent = RewardImages[id].transform;
        coinsEffect.transform.position = RewardImages[id].transform.position;
        coinsEffect.transform.eulerAngles = new Vector3(0, -180, 0);
        // PlayClipAtPoint uses a temporary source, so the sound keeps playing after this panel is
        // deactivated; it needs a camera tagged MainCamera.
        AudioSource.PlayClipAtPoint(CoinSound, Camera.main.transform.position);
        print("particle has been shown");
       
        // The effect is removed after 2 seconds.
        Destroy(coinsEffect, 2);
        gameObject.SetActive(false);
        MenuParent.SetActive(true);
    }
    //activate reward images
    public void ActiveRewardImage()
    {
        // The collected count is also the next day's index: after days 1-3, collectedDays is 3 and
        // RewardImages[3] (day 4) becomes pressable.
        int collectedDays = refCheckDailyBonus.CurrentGiftStatus();
        {
            RewardImages[collectedDays].interactable = true;//active 
        }
    }
}
