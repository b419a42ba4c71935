using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This script is to control the weather and texture changes in the Desert Map
/// </summary>
public class DayNightManager : MonoBehaviour
{
    /// <summary>
    /// Gets the instance reference of this class.
    /// </summary>
    public static DayNightManager Instance = null;

    [System.Serializable]
    public class Skybox
    {
        public string Name;
        public Material skybox;
        [Range(0.0f, 1.0f)]
        public float exposure;

        public Texture2D lightMap;
        public GameObject[] relatedStuff;
    }

    public Skybox[] skyboxes;
    public GameObject[] environments;
    public GameObject Water;

    public AudioSource boomBox;
    public AudioClip[] sounds;

    public bool isNight = false;
    public bool isTesting;

    private Material tempSkybox;
    // Use this for initialization
    private void Start()
    {
        // The first instance is kept, and later ones never overwrite it.
        if (!Instance)
        {
            Instance = this;
        }

        SkyChange();
        PlaceChange();
    }

    IEnumerator Transitioner()
    {
        while (true)
        {
            tempSkybox = RenderSettings.skybox;

            RenderSettings.skybox.Lerp(tempSkybox, skyboxes[1].skybox, 0.5f);
            DynamicGI.UpdateEnvironment();
            Debug.Log("Changed");
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Makes sky box changes Index Zero is for Day Light && Index One is For Night 
    /// </summary>
    void SkyChange()
    {
        if (isTesting)
        {
            return;
        }
        int index = 1;
        print("The level is " + Globals.currentLevelNumber);
        // Levels 1, 4, 7 and so on (level - 1 divisible by 3) are daytime and use index 0; every
        // other level is night and uses index 1.
        if ((Globals.currentLevelNumber - 1) % 3 == 0)
        {//Day light comes when the current level is 1,4 and so on 
            index = 0;
            isNight = false;
        }
        else
        {
            isNight = true;
        }

        LightmapData[] lightmaps = LightmapSettings.lightmaps;
        print(lightmaps.Length + " is length");
        LightmapData lightmapData = new LightmapData();

        RenderSettings.skybox = skyboxes[index].skybox;
        lightmapData.lightmapColor = skyboxes[index].lightMap;
        // Only the colour lightmap in slot 0 is replaced; the scene must already have at least one
        // baked lightmap.
        lightmaps[0] = lightmapData;
        LightmapSettings.lightmaps = lightmaps;
        if (skyboxes[index].relatedStuff.Length > 0)
        {
            foreach (GameObject relatedObject in skyboxes[index].relatedStuff)
            {
                relatedObject.SetActive(true);
            }
        }

        if (boomBox)
        {
            // The sounds array is indexed the same way as skyboxes, 0 for day and 1 for night.
            boomBox.clip = sounds[index];
            boomBox.Play();
        }

        Invoke("ActivateWater", 0.1f);
    }

    /// <summary>
    /// Used this to Activate One Environment set to change 
    /// For Example Index 0 is for Desert Set 1 and Index 1 for is Desert Set 2
    /// </summary>
    void PlaceChange()
    {
        // Levels 1 to 10 use environment 0 and every level after that uses environment 1.
        if (Globals.currentLevelNumber <= 10)
        {
            environments[1].SetActive(false);
            environments[0].SetActive(true);
        }
        else
        {
            environments[0].SetActive(false);
            environments[1].SetActive(true);
        }
    }

    void ActivateWater()
    {
        Water.SetActive(true);
    }
}
