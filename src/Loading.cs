/*
 * Loads a scene asynchronously with activation held back, shows its progress each frame in a fill
 * image and a percentage label, and lets the scene activate once loading stops at 0.9.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class Loading : MonoBehaviour
{
    AsyncOperation asynchOperation;
    public Text LoadingPercentage;
    public Image LoadingFiller;

    public bool ShowAds = false;

    public void LoadScene(string SceneName)
    {
        if (SceneName == "Gameplay")
        {
            ShowAds = true;
        }
        else
        {
            ShowAds = false;
        }
        asynchOperation = SceneManager.LoadSceneAsync(SceneName);
        asynchOperation.allowSceneActivation = false;
    }

    public void LoadScene(int SceneIndex)
    {
        // Derives the scene name from its build path, so a path ending in Gameplay.unity gives
        // Gameplay and both overloads set ShowAds the same way.
        if (System.IO.Path.GetFileNameWithoutExtension(SceneUtility.GetScenePathByBuildIndex(SceneIndex)) == "Gameplay")
        {
            ShowAds = true;
        }
        else
        {
            ShowAds = false;
        }
        asynchOperation = SceneManager.LoadSceneAsync(SceneIndex);
        asynchOperation.allowSceneActivation = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (asynchOperation != null)
        {
            LoadingFiller.fillAmount = asynchOperation.progress;
            // For Gameplay loads, OnLoading is called on the first frame past 0.5, and the flag is
            // then cleared so later frames skip it.
            if ((asynchOperation.progress > 0.5f) && (ShowAds))
            {
                if (AdsManager.Instance)
                {
                    AdsManager.Instance.OnLoading();
                }
                ShowAds = false;
            }
            // Unity holds progress at 0.9 while activation is off, so this value marks a finished
            // load; the label then reads 90 %.
            if (asynchOperation.progress == 0.9f)
            {
                asynchOperation.allowSceneActivation = true;
            }
            LoadingPercentage.text = Math.Round((asynchOperation.progress * 100), 2) + " %";
        }
    }
}
