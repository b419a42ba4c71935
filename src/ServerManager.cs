/*
 * Fetches ad network IDs and placement names for an account from a JSON API, caches them as an XML
 * file in persistent storage and hands them to the AdsManager singleton before ads are
 * initialized. Start runs HitUrl, which uses a saved fetch time and interval to decide whether to
 * contact the server. A successful response fills root_obj, and SaveAdsIDs copies it into the Data
 * tree and writes the file. A failed request or a fresh cache makes LoadAdsIDs read the file back
 * into root_obj. These paths then meet in SetAdsIds followed by InitializeAds, with root_obj as
 * the state they share.
 */
using UnityEngine;

#region NameSpaces
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System;
using System.Xml.Serialization;
using AdMediation;
using SimpleJSON;
#endregion NameSpaces

/// <summary>
/// Flat holder of every ID and placement name, filled from the server JSON or from the cached XML
/// and read by SetAdsIds.
/// </summary>
[System.Serializable]
public class RootObject
{
    public string GameBundleId;
    public string AdmobAppId;
    public string AdmobBanner;
    public string AdmobInterstitials;
    public string UnityAddKey;
    public string VungleAPlKey;
    public string VungleInterstitialReplacement;
    public string VungleRewardedReplacement;
    public string AdColonyAppId;
    public string AdColonyInterstitialZoneId;
    public string AdColonyRewardedZoneId;
    public string ApplovinSDkKey;
    public string CBAppId;
    public string CBAppSignature;
    public string Base64Key;

    #region Ads_Placement
    public string Placement_OnLoading;
    public string Placement_OnHomeButton;
    public string Placement_OnNextButton;
    public string Placement_OnReplayButton;
    public string Placement_OnGamePause;
    public string Placement_OnGameFail;
    public string Placement_OnGameComplete;
    public string Placement_OnMoreGames;
    public string Placement_OnExitScreen;
    public string Placement_OnSettingsScreen;
    #endregion

    /// <summary>
    /// Internal, so Unity does not serialize it, and Data has no matching field; it survives
    /// restarts only through the TimeInterval PlayerPrefs key written after a server fetch.
    /// </summary>
    internal int TimeInterval;
}

/// <summary>
/// Holds the three values GetAdsEcpm reads under NetworkName, one per ad format.
/// </summary>
[System.Serializable]
public class AdsEcpm
{
    public string Banner;
    public string Interstitials;
    public string Rewarded;
}

public class ServerManager : MonoBehaviour
{
    /// <summary>
    /// Static, so every ServerManager shares it; GetAdsEcpm sets it true when its response carries
    /// no error.
    /// </summary>
    [HideInInspector]
    public static bool isECPMAccessed = false;

    /// <summary>
    /// Passed with isTestMode to AdsMediation to build every API link used here, including the
    /// fallback links.
    /// </summary>
    public string accountKey;

    private AdsMediation adsMediation = new AdsMediation();

    /// <summary>
    /// Holds the main ads link, then the fallback link if the first request fails; GetAdsEcpm also
    /// writes its fallback networks link here.
    /// </summary>
    private string URL;
    private string NetWorksAPI;

    [HideInInspector]
    public bool isTestMode = false;
    [HideInInspector]
    public RootObject root_obj;
    [HideInInspector]
    public AdsEcpm ECPM;

    #region XMLData
    // Private Variable
    string _FileLocation, _FileName;

    // Public members
    [SerializeField]
    public Data myData;
    /// <summary>
    /// Raw XML text moving between the Data tree and the cache file; an empty string means no cache
    /// file was found.
    /// </summary>
    private string _data;

    private bool getIDsFromServer = true;
    private DateTime lastHitTime;
    private Texture2D targetTexture;
    private DateTime currentDate;
    private DateTime oldDate;

    /// <summary>
    /// XML shape of the cache file: the same values as RootObject, grouped into one struct per
    /// network plus the placements. XmlSerializer names elements after the public fields, so
    /// renaming a field means values saved under the old name are no longer read back.
    /// </summary>
    public class Data
    {
        public string GameBundleId;
        public AdmobNetwork admobNetwork;
        public UnityNetwork unityNetwork;
        public ChartboostNetwork chartboostNetwork;
        public ApplovinNetwork applovinNetwork;
        public VungleNetwork vungleNetwork;
        public AdColonyNetwork adColonyNetwork;
        public InAppsData inAppData;
        public AdPlacement adsPlacements;

        public struct AdPlacement
        {
            public string Placement_OnLoading;
            public string Placement_OnHomeButton;
            public string Placement_OnNextButton;
            public string Placement_OnReplayButton;
            public string Placement_OnGamePause;
            public string Placement_OnGameFail;
            public string Placement_OnGameComplete;
            public string Placement_OnMoreGames;
            public string Placement_OnExitScreen;
            public string Placement_OnSettingsScreen;
        }

        public struct AdmobNetwork
        {
            public string AdmobAppId;
            public string AdmobBanner;
            public string AdmobInterstitials;
        }
        public struct VungleNetwork
        {
            public string VungleAPlKey;
            public string VungleInterstitialReplacement;
            public string VungleRewardedReplacement;
        }

        public struct AdColonyNetwork
        {
            public string AdColonyAppId;
            public string AdColonyInterstitialZoneId;
            public string AdColonyRewardedZoneId;
        }
        public struct UnityNetwork
        {
            public string UnityAddKey;
        }
        public struct InAppsData
        {
            public string Base64Key;
        }
        public struct ChartboostNetwork
        {
            public string CBAppId;
            public string CBAppSignature;
        }

        public struct ApplovinNetwork
        {
            public string ApplovinSDkKey;
        }

    }

    /// <summary>
    /// These two helpers turn strings into UTF-8 bytes and back for the XML serializer methods
    /// below.
    /// </summary>
    string UTF8ByteArrayToString(byte[] characters)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        return encoding.GetString(characters);
    }

    byte[] StringToUTF8ByteArray(string pXmlString)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        return encoding.GetBytes(pXmlString);
    }

    /// <summary>
    /// Expects a Data instance, since the serializer is built for that type; the XML is written
    /// into memory as UTF-8 and decoded back into a string for CreateXML.
    /// </summary>
    string SerializeObject(object pObject)
    {
        MemoryStream memoryStream = new MemoryStream();
        XmlSerializer xs = new XmlSerializer(typeof(Data));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);

        xs.Serialize(xmlTextWriter, pObject);
        memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
        return UTF8ByteArrayToString(memoryStream.ToArray());
    }

    /// <summary>
    /// Reverses SerializeObject by encoding the string back to UTF-8 bytes and reading them as a
    /// Data tree; malformed text makes Deserialize throw.
    /// </summary>
    object DeserializeObject(string pXmlizedString)
    {
        XmlSerializer xs = new XmlSerializer(typeof(Data));
        MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
        // DTDs are rejected and no resolver is set, so parsing the cached file fetches nothing
        // outside it.
        XmlReader xmlReader = XmlReader.Create(memoryStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
        return ((Data)xs.Deserialize(xmlReader));
    }

    /// <summary>
    /// Writes _data to the cache file, removing any existing file first so that only the new text
    /// remains.
    /// </summary>
    private void CreateXML()
    {
        StreamWriter writer;
        // Joins the path with "/", a separator every platform accepts.
        FileInfo cacheFile = new FileInfo(_FileLocation + "/" + _FileName);
        if (!cacheFile.Exists)
        {
            writer = cacheFile.CreateText();
        }
        else
        {
            cacheFile.Delete();
            writer = cacheFile.CreateText();
        }
        writer.Write(_data);
        writer.Close();
    }

    private void LoadXML()
    {
        // A missing file leaves _data empty, which LoadAdsIDs treats as having no cache.
        if (!File.Exists(_FileLocation + "/" + _FileName))
        {
            _data = string.Empty;
            return;
        }
        StreamReader reader = File.OpenText(_FileLocation + "/" + _FileName);
        _data = reader.ReadToEnd();
        reader.Close();
    }

    /// <summary>
    /// Copies root_obj into myData, serializes it and overwrites the cache file; in HitUrl it runs
    /// right after a successful server fetch, so the file holds the latest server values.
    /// </summary>
    public void SaveAdsIDs()
    {
        myData.GameBundleId = root_obj.GameBundleId;
        // admobNetwork and the other groups are struct fields of the myData object, so each
        // assignment writes into myData's own copy of the struct.
        myData.admobNetwork.AdmobAppId = root_obj.AdmobAppId;
        myData.admobNetwork.AdmobBanner = root_obj.AdmobBanner;
        myData.admobNetwork.AdmobInterstitials = root_obj.AdmobInterstitials;
        myData.unityNetwork.UnityAddKey = root_obj.UnityAddKey;
        myData.vungleNetwork.VungleAPlKey = root_obj.VungleAPlKey;
        myData.vungleNetwork.VungleInterstitialReplacement = root_obj.VungleInterstitialReplacement;
        myData.vungleNetwork.VungleRewardedReplacement = root_obj.VungleRewardedReplacement;
        myData.adColonyNetwork.AdColonyAppId = root_obj.AdColonyAppId;
        myData.adColonyNetwork.AdColonyInterstitialZoneId = root_obj.AdColonyInterstitialZoneId;
        myData.adColonyNetwork.AdColonyRewardedZoneId = root_obj.AdColonyRewardedZoneId;
        myData.applovinNetwork.ApplovinSDkKey = root_obj.ApplovinSDkKey;
        myData.chartboostNetwork.CBAppId = root_obj.CBAppId;
        myData.chartboostNetwork.CBAppSignature = root_obj.CBAppSignature;
        myData.inAppData.Base64Key = root_obj.Base64Key;

        #region Ads_Placements
        myData.adsPlacements.Placement_OnLoading = root_obj.Placement_OnLoading;
        myData.adsPlacements.Placement_OnHomeButton = root_obj.Placement_OnHomeButton;
        myData.adsPlacements.Placement_OnNextButton = root_obj.Placement_OnNextButton;
        myData.adsPlacements.Placement_OnReplayButton = root_obj.Placement_OnReplayButton;
        myData.adsPlacements.Placement_OnGamePause = root_obj.Placement_OnGamePause;
        myData.adsPlacements.Placement_OnGameFail = root_obj.Placement_OnGameFail;
        myData.adsPlacements.Placement_OnGameComplete = root_obj.Placement_OnGameComplete;
        myData.adsPlacements.Placement_OnMoreGames = root_obj.Placement_OnMoreGames;
        myData.adsPlacements.Placement_OnExitScreen = root_obj.Placement_OnExitScreen;
        myData.adsPlacements.Placement_OnSettingsScreen = root_obj.Placement_OnSettingsScreen;
        #endregion

        // The file is written before the event is raised, so Local_XML_Saved is reported only once
        // the XML is on disk.
        _data = SerializeObject(myData);
        CreateXML();
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Local_XML_Saved");
        }
        Debug.Log("<color=yellow>Local_XML_Saved</color>");
    }

    /// <summary>
    /// Reads the cache file and, if it had text, copies every value back into root_obj; with no
    /// file, root_obj keeps whatever values it already held.
    /// </summary>
    public void LoadAdsIDs()
    {
        LoadXML();
        if (_data != string.Empty)
        {
            myData = (Data)DeserializeObject(_data);
            root_obj.GameBundleId = myData.GameBundleId;
            root_obj.AdmobAppId = myData.admobNetwork.AdmobAppId;
            root_obj.AdmobBanner = myData.admobNetwork.AdmobBanner;
            root_obj.AdmobInterstitials = myData.admobNetwork.AdmobInterstitials;
            root_obj.UnityAddKey = myData.unityNetwork.UnityAddKey;
            root_obj.VungleAPlKey = myData.vungleNetwork.VungleAPlKey;
            root_obj.VungleInterstitialReplacement = myData.vungleNetwork.VungleInterstitialReplacement;
            root_obj.VungleRewardedReplacement = myData.vungleNetwork.VungleRewardedReplacement;
            root_obj.AdColonyAppId = myData.adColonyNetwork.AdColonyAppId;
            root_obj.AdColonyInterstitialZoneId = myData.adColonyNetwork.AdColonyInterstitialZoneId;
            root_obj.AdColonyRewardedZoneId = myData.adColonyNetwork.AdColonyRewardedZoneId;
            root_obj.ApplovinSDkKey = myData.applovinNetwork.ApplovinSDkKey;
            root_obj.CBAppId = myData.chartboostNetwork.CBAppId;
            root_obj.CBAppSignature = myData.chartboostNetwork.CBAppSignature;
            root_obj.Base64Key = myData.inAppData.Base64Key;

            #region Ads_Placements
            root_obj.Placement_OnLoading = myData.adsPlacements.Placement_OnLoading;
            root_obj.Placement_OnHomeButton = myData.adsPlacements.Placement_OnHomeButton;
            root_obj.Placement_OnNextButton = myData.adsPlacements.Placement_OnNextButton;
            root_obj.Placement_OnReplayButton = myData.adsPlacements.Placement_OnReplayButton;
            root_obj.Placement_OnGamePause = myData.adsPlacements.Placement_OnGamePause;
            root_obj.Placement_OnGameFail = myData.adsPlacements.Placement_OnGameFail;
            root_obj.Placement_OnGameComplete = myData.adsPlacements.Placement_OnGameComplete;
            root_obj.Placement_OnMoreGames = myData.adsPlacements.Placement_OnMoreGames;
            root_obj.Placement_OnExitScreen = myData.adsPlacements.Placement_OnExitScreen;
            root_obj.Placement_OnSettingsScreen = myData.adsPlacements.Placement_OnSettingsScreen;
            #endregion

            Debug.Log("<color=green>Ads Ids are loaded from local XML</color>");
            if (AdsManager.Instance)
            {
                AdsManager.Instance.SetEvent("Local_XML_Loaded");
            }
        }
    }
    #endregion

    #region Unity Functions
    /// <summary>
    /// The file location and a fresh Data must be set before HitUrl starts, because its branches
    /// read or write the cache through them.
    /// </summary>
    void Start()
    {
        _FileLocation = Application.persistentDataPath;
        _FileName = "GameIds.xml";
        myData = new Data();
        StartCoroutine(HitUrl());
    }
    #endregion

    #region Custom Functions
    /// <summary>
    /// Decides whether to contact the server and tries the main ads link, then the fallback link.
    /// The error, success and cached paths each end by passing IDs to AdsManager and calling
    /// InitializeAds.
    /// </summary>
    IEnumerator HitUrl()
    {
        URL = adsMediation.GetAdsAPILink(accountKey, isTestMode);

        NetWorksAPI = adsMediation.GetNetworksAPI(accountKey, isTestMode);
        Debug.Log("URL = " + URL);

        // sysString holds the time of the last successful fetch as a DateTime.ToBinary string.
        // Before any fetch it is absent, this block is skipped, and getIDsFromServer falls back to
        // true.
        if (PlayerPrefs.GetString("sysString", "DEFAULT") != "DEFAULT")
        {
            currentDate = System.DateTime.Now;
            DateTime oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("sysString")));
            print("oldDate: " + oldDate);
            TimeSpan difference = currentDate.Subtract(oldDate);
            print("Difference: " + difference);
            Debug.Log("timeSpan = " + difference);
            // Example: a last fetch 50 hours ago with the default interval of 48 gives 50 > 48, so
            // the server is contacted; 30 hours ago gives false and the cache is used. The
            // interval is whatever the server last sent as TimeInterval.
            if (difference.TotalHours > PlayerPrefs.GetInt("TimeInterval", 48))
            {
                PlayerPrefs.SetString("getIDsFromServer", "true");
            }
            else
            {
                PlayerPrefs.SetString("getIDsFromServer", "false");
            }
        }

        // The decision is kept in the getIDsFromServer PlayerPrefs key, not the field of the same
        // name, so it is read back from the key set just above.
        if (PlayerPrefs.GetString("getIDsFromServer", "true") == "true")
        {
            WWW Www = new WWW(URL);
            // Yielding the WWW suspends the coroutine until the download finishes or fails.
            yield return Www;
            if (!string.IsNullOrEmpty(Www.error))
            {
                // The fallback link is tried once, and its result alone decides the branch below.
                URL = adsMediation.GetFallBackAPILink(accountKey, isTestMode);
                Www = new WWW(URL);
                yield return Www;
            }
            if (!string.IsNullOrEmpty(Www.error))
            {
                Debug.LogError(Www.error);
                AdsManager.Instance.SetEvent(Www.error + ". So, Loading AdsIDs from local XML");
                // With both links failing, cached IDs are loaded if the file exists, and ads are
                // initialized with whatever root_obj then holds.
                LoadAdsIDs();
                SetAdsIds();
                AdsManager.Instance.InitializeAds();
                Debug.Log("Initialization Completed with Local Saved Ids");
            }
            else
            {
                if (Www != null)
                {
                    // The fetch time is saved before parsing, so a successful response restarts
                    // the interval even if its fields turn out empty.
                    PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());
                    print(Www.text);
                    JSONNode userJSONRootNode = JSON.Parse(Www.text);
                    // Every value comes from the UserApp object. Several JSON keys differ from the
                    // field names, such as InterstitialsPlacementId and RewardedZoneId, so the key
                    // strings must match the server, not the fields.
                    root_obj.AdmobAppId = userJSONRootNode["UserApp"]["AdmobAppId"];
                    root_obj.AdmobBanner = userJSONRootNode["UserApp"]["AdmobBanner"];
                    root_obj.AdmobInterstitials = userJSONRootNode["UserApp"]["AdmobInterstitials"];
                    root_obj.UnityAddKey = userJSONRootNode["UserApp"]["UnityAddKey"];
                    root_obj.VungleAPlKey = userJSONRootNode["UserApp"]["VungleAPlKey"];
                    root_obj.VungleInterstitialReplacement = userJSONRootNode["UserApp"]["InterstitialsPlacementId"];
                    root_obj.VungleRewardedReplacement = userJSONRootNode["UserApp"]["RewardedPlacementId"];
                    root_obj.AdColonyAppId = userJSONRootNode["UserApp"]["AdColonyAPPId"];
                    root_obj.AdColonyInterstitialZoneId = userJSONRootNode["UserApp"]["InterstitialsZoneId"];
                    root_obj.AdColonyRewardedZoneId = userJSONRootNode["UserApp"]["RewardedZoneId"];
                    root_obj.ApplovinSDkKey = userJSONRootNode["UserApp"]["ApplovinSDkKey"];
                    root_obj.CBAppId = userJSONRootNode["UserApp"]["CBAppId"];
                    root_obj.CBAppSignature = userJSONRootNode["UserApp"]["CBAppSignature"];
                    root_obj.Base64Key = userJSONRootNode["UserApp"]["Base64Key"];
                    root_obj.GameBundleId = userJSONRootNode["UserApp"]["GameBundleId"];
                    // SimpleJSON's implicit conversion turns the node into an int, which is saved
                    // to PlayerPrefs below for the next freshness check.
                    root_obj.TimeInterval = userJSONRootNode["UserApp"]["TimeInterval"];

                    #region Ads_Placements
                    root_obj.Placement_OnLoading = userJSONRootNode["UserApp"]["Placement_OnLoading"];
                    root_obj.Placement_OnHomeButton = userJSONRootNode["UserApp"]["Placement_OnHomeButton"];
                    root_obj.Placement_OnNextButton = userJSONRootNode["UserApp"]["Placement_OnNextButton"];
                    root_obj.Placement_OnReplayButton = userJSONRootNode["UserApp"]["Placement_OnReplayButton"];
                    root_obj.Placement_OnGamePause = userJSONRootNode["UserApp"]["Placement_OnGamePause"];
                    root_obj.Placement_OnGameFail = userJSONRootNode["UserApp"]["Placement_OnGameFail"];
                    root_obj.Placement_OnGameComplete = userJSONRootNode["UserApp"]["Placement_OnGameComplete"];
                    root_obj.Placement_OnMoreGames = userJSONRootNode["UserApp"]["Placement_OnMoreGames"];
                    root_obj.Placement_OnExitScreen = userJSONRootNode["UserApp"]["Placement_OnExitScreen"];
                    root_obj.Placement_OnSettingsScreen = userJSONRootNode["UserApp"]["Placement_OnSettingsScreen"];
                    #endregion

                    PlayerPrefs.SetInt("TimeInterval", root_obj.TimeInterval);
                    AdsManager.Instance.SetEvent("Main URL Accessed, Saving Ids to Local XML");
                    // Order matters here: the cache is written from root_obj first, SetAdsIds then
                    // pushes the values to AdsManager, and InitializeAds runs only once they are
                    // in place.
                    SaveAdsIDs();
                    SetAdsIds();
                    AdsManager.Instance.InitializeAds();
                    Debug.Log("Initialization Completed with Server Ads Ids");
                }
            }
        }
        else
        {
            // The cache is still fresh, so IDs come from the XML file without any network request.
            LoadAdsIDs();
            SetAdsIds();
            AdsManager.Instance.InitializeAds();
        }
    }

    /// <summary>
    /// Copies the three admob IDs, UnityAddKey, the two CB values, Base64Key and all ten placements
    /// into AdsManager; the other network values and GameBundleId are not passed here.
    /// </summary>
    private void SetAdsIds()
    {
        AdsManager.Instance.admobAppId = root_obj.AdmobAppId;
        AdsManager.Instance.admobBannerId = root_obj.AdmobBanner;
        AdsManager.Instance.admobInterstitialId = root_obj.AdmobInterstitials;
        AdsManager.Instance.UnityAdsIDs = root_obj.UnityAddKey;
        AdsManager.Instance.chartboostAppID = root_obj.CBAppId;
        AdsManager.Instance.chartboostAppSignature = root_obj.CBAppSignature;
        AdsManager.Instance.base64Key = root_obj.Base64Key;

        #region Ads_Placements
        AdsManager.Instance.Placement_OnLoading = root_obj.Placement_OnLoading;
        AdsManager.Instance.Placement_OnHomeButton = root_obj.Placement_OnHomeButton;
        AdsManager.Instance.Placement_OnNextButton = root_obj.Placement_OnNextButton;
        AdsManager.Instance.Placement_OnReplayButton = root_obj.Placement_OnReplayButton;
        AdsManager.Instance.Placement_OnGamePause = root_obj.Placement_OnGamePause;
        AdsManager.Instance.Placement_OnGameFail = root_obj.Placement_OnGameFail;
        AdsManager.Instance.Placement_OnGameComplete = root_obj.Placement_OnGameComplete;
        AdsManager.Instance.Placement_OnMoreGames = root_obj.Placement_OnMoreGames;
        AdsManager.Instance.Placement_OnExitScreen = root_obj.Placement_OnExitScreen;
        AdsManager.Instance.Placement_OnSettingsScreen = root_obj.Placement_OnSettingsScreen;
        #endregion

    }

    /// <summary>
    /// Requests ECPM values from the networks link and retries once with the fallback networks
    /// link. On success it fills ECPM, sets isECPMAccessed and copies the three values into
    /// AdsManager's mediated fields; on failure it logs and reports the error, leaving ECPM
    /// unchanged.
    /// </summary>
    IEnumerator GetAdsEcpm()
    {
        WWW Www = new WWW(NetWorksAPI);
        yield return Www;
        if (!string.IsNullOrEmpty(Www.error))
        {
            URL = adsMediation.GetFallBackNetworksAPI(accountKey, isTestMode);
            Www = new WWW(URL);
            yield return Www;
        }
        if (!string.IsNullOrEmpty(Www.error))
        {
            Debug.LogError(Www.error);
            AdsManager.Instance.SetEvent(Www.error + ", ECPM values are not fetched from server");
        }
        else
        {
            if (Www != null)
            {
                AdsManager.Instance.SetEvent("ECPM values are fetched from server");
                print(Www.text);
                JSONNode userJSONRootNode = JSON.Parse(Www.text);
                isECPMAccessed = true;
                print("Count :" + userJSONRootNode["UserApp"][0]);
                // Each value is read from the NetworkName object and stored as the node's text.
                ECPM.Banner = userJSONRootNode["NetworkName"]["Banner"].ToString();
                ECPM.Interstitials = userJSONRootNode["NetworkName"]["Interstitials"].ToString();
                ECPM.Rewarded = userJSONRootNode["NetworkName"]["Rewarded"].ToString();
                AdsManager.Instance.mediatedBanner = ECPM.Banner;
                AdsManager.Instance.mediatedInterstitial = ECPM.Interstitials;
                AdsManager.Instance.mediatedrewardedVideo = ECPM.Rewarded;
                print("ECPM.Banner " + ECPM.Banner);
            }
        }
    }

    #endregion
}
