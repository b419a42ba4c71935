/*
 * Each public method forwards to one call on the AdsManager singleton, so banners, interstitials,
 * rewarded videos, placement triggers, purchases and pop-ups can each be fired from a UI event.
 * The purchase handler is the only state involved: it is attached to OnItemPurchased just before a
 * purchase starts and detaches itself when a result arrives. The other methods pass straight
 * through with fixed or forwarded arguments.
 */
using UnityEngine;

public class AdsTestManager : MonoBehaviour
{

    public void ShowBanner()
    {
        AdsManager.Instance.ShowBannerBottom();
    }

    public void ShowAdmobInterstitial()
    {
        AdsManager.Instance.ShowAdmobInterstetials();
    }

    public void ShowAdmobRewardBasedVideo()
    {
        // Asks for a rewarded video with a fixed reward of 100 of RewardType.Cash; the amount is
        // hard-coded here, not read from any field.
        AdsManager.Instance.ShowAdmobRewardedVideo(RewardType.Cash, 100);
    }

    public void ShowUnitySkippable()
    {
        AdsManager.Instance.ShowUnitySkippable();
    }

    public void ShowUnityRewardedVideo()
    {
        // Sends the same fixed reward pair as the rewarded video request above, through the other
        // rewarded-video call.
        AdsManager.Instance.ShowUnityAds_RewardedVideo(RewardType.Cash, 100);
    }

    public void EveryLoadingScreen()
    {
        AdsManager.Instance.OnLoading();
    }
    public void GamePausePanel()
    {
        AdsManager.Instance.OnGamePause();
    }
    public void GameFailPanel()
    {
        AdsManager.Instance.OnGameFail();
    }
    public void GameCompletePanel()
    {
        AdsManager.Instance.OnGameComplete();
    }
    public void MoreGameExitPanel()
    {
        AdsManager.Instance.OnMoreGames();
    }
    public void ExitGamePanel()
    {
        AdsManager.Instance.OnExitScreen();
    }
    public void ReplayButton()
    {
        AdsManager.Instance.OnReplayButton();
    }
    public void HomeButton()
    {
        AdsManager.Instance.OnHomeButton();
    }

    public void SettingsGamePanel()
    {
        AdsManager.Instance.OnSettingsScreen();
    }

    public void ShowChartBoost_Interstitial()
    {
        AdsManager.Instance.ShowChartBoost_Interstitial();
    }

    public void ShowChartBoost_RewardedVideo()
    {
        AdsManager.Instance.ShowChartBoost_RewardedVideo();
    }

    /// <summary>
    /// The handler is added for each purchase and removes itself on its result.
    /// </summary>
    public void PurchaseProduct(string InAppID)
    {
        AdsManager.Instance.OnItemPurchased += Instance_OnItemPurchased;
        AdsManager.Instance.PurchaseProduct(InAppID);
    }

    /// <summary>
    /// Logs the product ID whether or not _result reports success, since the flag is never read.
    /// </summary>
    void Instance_OnItemPurchased(bool _result, string _productID)
    {
        AdsManager.Instance.OnItemPurchased -= Instance_OnItemPurchased;
        Debug.Log("Purchaed " + _productID);
    }

    public void GetLocalizedPrice(string InAppID)
    {
        Debug.Log(AdsManager.Instance.GetLocalizedPrice(InAppID));
    }

    public void ShowRateUsPopUp()
    {
        AdsManager.Instance.ShowRateUsPopUp();
    }

    public void ShowRemoveAdsPopUp()
    {
        AdsManager.Instance.ShowRemoveAdsPopUp();
    }

    /// <summary>
    /// Calls the same AdsManager method as ShowRateUsPopUp; ShowRemoveAdsDialog likewise repeats
    /// ShowRemoveAdsPopUp.
    /// </summary>
    public void ShowRateUsDialog()
    {
        AdsManager.Instance.ShowRateUsPopUp();
    }

    public void ShowRemoveAdsDialog()
    {
        AdsManager.Instance.ShowRemoveAdsPopUp();
    }

}
