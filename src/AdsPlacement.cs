using UnityEngine;

/// <summary>
/// Hooks an ad integration implements for game flow events; implementers must provide all ten
/// methods, even unused ones.
/// </summary>
public interface AdsPlacement
{
    //Interface about in-game info
    //Call when the ad load scene start
    void OnLoading();

    //Interface about Button Type
    //Call when home button pressed
    void OnHomeButton();
    //Call when next button pressed
    void OnNextButton();
    //Call when replay button pressed
    void OnReplayButton();

    //Interface about status
    void OnGamePause();
    void OnGameFail();
    void OnGameComplete();

    //Interface about other type scene
    void OnMoreGames();
    void OnExitScreen();
    void OnSettingsScreen();
}
