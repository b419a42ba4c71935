/*
 * Decides at startup whether to show the daily reward popup, using a time string stored in
 * PlayerPrefs. If the "HasLogin" key is absent, or more than 24 hours have passed since the saved
 * time, the popup opens and the next day's reward button is enabled one second later.
 * RewardCollected moves the gift counter on, wrapping after the seventh gift, and saves the
 * current time again. Awake caches the popup's controller before the delayed ShowRewardButton call
 * needs it.
 */
using UnityEngine;

using System;
using System.Text; 

public class CheckDailyBonuns : MonoBehaviour
{
    public GameObject DailyBonus;
 
    DailyBonusUiController refDailyBonusUIController;
    public GameObject MenuParent;
    void Start()
    {

        DateTime cur = DateTime.Now;
       

        if (!PlayerPrefs.HasKey("HasLogin"))//check flag for showing rewards
        {
            print("user has login first time");

            PlayerPrefs.SetString("LoginDayTime", cur.ToString());
            
          
            print("use is login first time . give reward");

            // Invoke looks up the method by its string name, so renaming ShowDailyBonusPopUp or
            // ShowRewardButton stops these calls without a compile error.
            Invoke("ShowDailyBonusPopUp", 1);
                  
            Invoke("ShowRewardButton", 1);
        }
        else 
        {
            
            print("pprevious time is :  " + Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime")));
            // The saved string was written by DateTime.ToString, so parsing it back relies on the
            // same current-culture format.
            TimeSpan ts = cur - Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime"));
            print("time difference is : " +ts.Hours +" dfsd"+ ts.TotalHours+"days : "+ts.TotalDays);
            // Saved at 9:00 yesterday and now 10:00 gives 25 hours, so the popup shows. At exactly
            // 24 hours neither test passes.
            if (ts.TotalHours > 24 || ts.TotalDays>1)
            {
                print("it is login after 24 hours");
                Invoke("ShowDailyBonusPopUp", 1);

                Invoke("ShowRewardButton", 1);
              
            }

        }

    }

    
    void Awake()
    {
        // DailyBonus must carry a DailyBonusUiController, or ShowRewardButton later does nothing.
        refDailyBonusUIController = DailyBonus.GetComponent<DailyBonusUiController>();
        
    }
    // Update is called once per frame
   
    void Update()
    {
     
    }
    public void ShowDailyBonusPopUp()
    {
        DailyBonus.SetActive(true);
        MenuParent.SetActive(false);

    }
    public void ShowRewardButton()
    {
        if (refDailyBonusUIController!=null)
        {
            refDailyBonusUIController.ActiveRewardImage();
        }
    }

    public int CurrentGiftStatus()
    {
       int currentgft = PlayerPrefs.GetInt("CurrentGiftCollected", 0);
       print("current gift status is : "+currentgft);

       
       return currentgft;
    }
    public void RewardCollected(int reward)
    {
        // Once this key exists, later starts take the 24-hour branch instead of the first-login
        // branch.
        PlayerPrefs.SetInt("HasLogin",0);
        int previous = PlayerPrefs.GetInt("CurrentGiftCollected",0);
        PlayerPrefs.SetInt("CurrentGiftCollected",previous+1);

        int currentcash = PlayerPrefs.GetInt("Dollars",0);
        print("cash before addition is : " + currentcash);
        currentcash += reward;
        StartCoroutine(GetComponent<MenuController>().showAddCurrencyParticles(Vector3.zero, reward, 0.0f));
        currentcash = PlayerPrefs.GetInt("Dollars", 0);
        print("current after addition is : " + currentcash);
        // On the seventh collection previous is 6, so the counter is stored as 7 and then reset to
        // 0.
        if (previous>=6)
        {
            PlayerPrefs.SetInt("CurrentGiftCollected", 0);

        }
     ResetTime();
    }

    public void ResetTime()
    {
        DateTime cur = DateTime.Now;

        PlayerPrefs.SetString("LoginDayTime",cur.ToString());
    }
}
