using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using System.Reflection;  //allow to load dll from this project   dotnet Could not load file or assembly 'Assembly-CSharp-firstpass, Version=0.0.0.0   Just  namespace "System.Reflection"
using System;
using SupportServices;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class AdsManager : MonoBehaviour, AdsPlacement{

	public static AdsManager Instance;

	public static string consentValue = "false";

	/// <summary>
	/// Sent as the "npa" extra with the string value "1". Only the two banner requests add it.
	/// </summary>
	private int npa=1;
	
	//configurations 
	public string adsManagerVersion = "1.0.6.6";  //do not change it

	private RewardVideoResults _rewardVideoResults;
	private RewardType _rewardType;
	private int _rewardValue;

	#region Ads Config

	[Space(10)]
	public bool TestMode = false;

	[Space(10)]
	[Tooltip("get ids from server everytime it runs")]
	public bool isPlayerPrefsDelete = false;

	[Space(20)]
	//this Canvas will be the main Parent for all ads, make sure it should be always on top of your Game UI and inside other parent
	public GameObject CanvasObj;

	private string countryCode;

	public string privacyPolicyLink;

	//Fill the following popup dialog boxes from inspector
	public DialogBox DialogBox;
	public DialogBox consentDialog;

	//Loading prefab must have a DontDestroyOnLoad(this) script with in it to work properly
	public GameObject Loading;

	//save all game data that is to be saved, must inherit SaveData
	public SaveData saveData;

	[Header("Google Mobile Ads Ids")]

	[Tooltip("Please enter the Unity ID according to your plateform")]
	public string admobAppId;
	public string admobBannerId;
	public string admobInterstitialId;
	public string admobRewardBasedVideoAdId;
	//Admob Variables
	private BannerView bannerViewBottom;
	private BannerView bannerViewTop;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private RewardBasedVideoAd rewardBasedVideo;

	/// <summary>
	/// Only RequestInterstitial assigns this field. The banner and rewarded requests are locals
	/// that shadow it, so the interstitial reload paths always reuse the interstitial request.
	/// </summary>
	private AdRequest request;
	
	#endregion

	#region OpenIAB DECLARIONS


	/* BEGIN_INTERNAL */
	private IEnumerator coroutine;
	private bool ageGate = false;
	private bool _isInitialized;
	private OnePF.Inventory _inventory;
	/* END_INTERNAL */


	// Put your base64 encoded public key from Android Market here (raw key, not json dictionary)
	// You can easily encode key with http://www.motobit.com/util/base64-decoder-encoder.asp
	// WARNING!!! It's strongly recommended to obfuscate this key and verify signature on your own server
	public string base64Key;

	public string[] skus;

	#endregion

	#region Mediation Data

	internal string mediatedBanner;
	internal string mediatedInterstitial;
	internal string mediatedrewardedVideo;

	#endregion

	#region Custom Ad Data

	[Space(10)]
	[Header("CustomAds")]
	[Space(10)]
	public CustomAd customAdDialog;

	[HideInInspector]
	public Sprite[] allCustomAds;
	[HideInInspector]
	public string[] allCustomAdsLinks;

	#endregion

	#region Unity Ads Data

	[Header("Unity Ads Ids")]
	[Space(10)]
	public string UnityAdsIDs = string.Empty;
	private string UnityAds_zoneID = "rewardedVideo";

	#endregion

		#region Chartboost Data

	[Space(10)]
	[Header("Chartboost")]
	public string chartboostAppID = string.Empty;
	public string chartboostAppSignature = string.Empty;
		private bool autocache = true;

	#endregion

	#region Placements Data

	[HideInInspector]
	public string Placement_OnLoading = "Unity";
	[HideInInspector]
	public string Placement_OnHomeButton = "Unity";
	[HideInInspector]
	public string Placement_OnNextButton = "Unity";
	[HideInInspector]
	public string Placement_OnReplayButton = "Admob";
	[HideInInspector]
	public string Placement_OnGamePause = "Unity";
	[HideInInspector]
	public string Placement_OnGameFail = "Chartboost";
	[HideInInspector]
	public string Placement_OnGameComplete = "Unity";
	[HideInInspector]
	public string Placement_OnMoreGames = "Chartboost";
	[HideInInspector]
	public string Placement_OnExitScreen = "Chartboost";
	[HideInInspector]
	public string Placement_OnSettingsScreen = "Chartboost";

	#endregion

	public AdsManager()
	{
		
	}

	#region CanvasObj functions

	public void SetCanvas(GameObject _parent)
	{
		CanvasObj = _parent;
	}

	public GameObject GetCanvas()
	{
		return CanvasObj;
	}

	#endregion

	#region Loading Function

	public void LoadScene(string sceneName) {
		GameObject GO = Instantiate (Loading);
		GO.GetComponent<Loading> ().LoadScene (sceneName);
		// worldPositionStays is false, so the loading prefab keeps its own local layout under the
		// canvas. CanvasObj must be set first.
		GO.transform.SetParent (GetCanvas().transform,false);
	}

	public void LoadScene(int sceneIndex) {
		GameObject GO = Instantiate (Loading);
		GO.GetComponent<Loading> ().LoadScene (sceneIndex);
		GO.transform.SetParent (GetCanvas().transform,false);
	}
		
	#endregion

	#region ShowPrivacyPolicy
	public void ShowPrivacyPolicy () {
		Application.OpenURL(privacyPolicyLink.Trim());
	}
	#endregion
	#region Delegates
	/// <summary>
	/// _result is the outcome, and _rewardType and _valueOfReward echo what the caller passed when
	/// the video was shown.
	/// </summary>
	public delegate void OnRewardedVideo(RewardVideoResults _result,RewardType _rewardType,int _valueOfReward);
	public event OnRewardedVideo OnRewardedVideoCallBack;

	public delegate void OnInappItemPurchase(bool _result, string _productID);
	public event OnInappItemPurchase OnItemPurchased;
	#endregion

	#region START FUNCTIONS

	private void Awake()
	{
		//check if the ads manager already exists
		if (Instance == null)
		{
			//set to slef
			Instance = this;

			//do not destroy it
			DontDestroyOnLoad(this);
		}
		else
		{
			//already one running just destroy 
			Destroy(gameObject);
			// The duplicate must stop here, or it would run StartSupport and overwrite the static
			// consentValue a second time. Destroy is deferred, so the duplicate still gets
			// OnEnable and later OnDisable.
			return;
		}
		//for testing 
		if (isPlayerPrefsDelete) {
			// This runs before StartSupport and before UserConsent is read below, so with the flag
			// set every stored value, including consent and RemoveAds, falls back to its default.
			PlayerPrefs.DeleteAll();
		}
			
		//lets start
		StartSupport();
		// The default here is "true", while the field starts as "false". SetConsent stores
		// bool.ToString(), which is "True" or "False", so a stored value differs in case from this
		// default.
		consentValue = PlayerPrefs.GetString("UserConsent", "true");
	}

	void Start()
	{
		StartCoroutine (CheckConsent ());
	}

	internal void InitializeAds(){
		// SetAdvertisement must run before InitilizeUnityAds, which reads UnityAdsIDs.
		SetAdvertisement();
		InitilizeUnityAds();
		InitializeAdmob();
		StartChartboost ();
		//Initilize in-app sdk (openiap)
		for (var i = 0; i < skus.Length; i++){
			// Each SKU is mapped to the same name for the Google store. This happens before the
			// billing init call below.
			OnePF.OpenIAB.mapSku(skus[i], OnePF.OpenIAB_Android.STORE_GOOGLE, skus[i]);
		}
		InitializeOpenIab();   //comment it out it not using in-app or remove ads module
	}

	void SetAdvertisement(){
		// Random.Range with ints excludes the maximum, so this is 0 or 1. Roughly half the runs
		// use the ID stored in PlayerPrefs instead of the inspector value. "000000" means no ID
		// has been stored.
		int AdsIDSelecter = UnityEngine.Random.Range (0, 2);
		if (AdsIDSelecter == 1 && PlayerPrefs.GetString ("UnityAdsIDs", "000000") != "000000") {
			UnityAdsIDs = PlayerPrefs.GetString ("UnityAdsIDs");
		} 
	}

	void StartSupport()
	{
		// Loads the assembly by name at runtime and calls Services.StartService(this,
		// adsManagerVersion) by reflection. A missing assembly, type or method throws here and
		// stops Awake before consent is read.
		Assembly assembly = Assembly.Load("SupportService");
		Type servicesType = assembly.GetType("SupportServices.Services");
		ConstructorInfo constructor = servicesType.GetConstructor(System.Type.EmptyTypes);
		object classInstance = constructor.Invoke(new object[]{});
		MethodInfo methodInfo = servicesType.GetMethod("StartService");
		object[] parametersArray = new object[] { this ,adsManagerVersion }; // this is for purpose you want the class instance
		// The Services component is added to this GameObject before StartService is invoked on the
		// separate instance built above.
		this.gameObject.AddComponent<Services>();
		methodInfo.Invoke (classInstance, parametersArray);
	}

	#endregion
		
	#region GooglePlayBillling events
	/// <summary>
	/// Handlers are added here and removed in OnDisable, so each one stays registered once across
	/// enable and disable cycles.
	/// </summary>
	void OnEnable() {
		// Listen to all events for illustration purposes
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	void OnDisable() {
		// Remove all event handlers
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	#endregion

	#region Get Country Code to ask for consent in EU countries

IEnumerator CheckConsent(){
		string getCountryCodeAPI = "http://ip-api.com/json/";

		WWW www = new WWW (getCountryCodeAPI);

		yield return www;

		if (!string.IsNullOrEmpty (www.text) && www.text.Contains ("countryCode")) {

		// Token 1 is whatever follows the first "countryCode"; RemoveEmptyEntries only drops empty
		// pieces. If "countryCode" appears more than once, only the first match is read.
		String[] tokens = www.text.Split(new string[] { "countryCode" }, StringSplitOptions.RemoveEmptyEntries);
		// The code is taken as the two characters that start three characters after the key. For
		// text like "countryCode":"DE", the token after the split is ":"DE",... and Substring(3,2)
		// yields DE. A token shorter than five characters makes Substring throw.
		countryCode = tokens.GetValue(1).ToString().Substring(3,2);
		}
		// This runs whether or not the request succeeded. On a failed or unexpected response
		// countryCode stays null, no listed code matches, and no consent is asked.
		StartConsent ();
	}


	void StartConsent(){
		if(countryCode=="BE"||countryCode=="GR"||countryCode=="LT"||countryCode=="PT"||countryCode=="BG"||countryCode=="ES"||countryCode=="LU"||countryCode=="RO"||countryCode=="CZ"||countryCode=="FR"||countryCode=="HU"||countryCode=="SI"||countryCode=="DK"||countryCode=="HR"||countryCode=="MT"||countryCode=="SK"||countryCode=="DE"||countryCode=="IT"||countryCode=="NL"||countryCode=="FI"||countryCode=="EE"||countryCode=="CY"||countryCode=="AT"||countryCode=="SE"||countryCode=="IE"||countryCode=="LV"||countryCode=="PL"||countryCode=="GB"||countryCode=="CH"||countryCode=="NO"||countryCode=="IS"||countryCode=="LI") {
			// The age popup is shown only while ConsentReceived is not "true", so it appears once
			// per install unless PlayerPrefs are cleared.
			if(PlayerPrefs.GetString("ConsentReceived","false")=="false") {
				this.AskConsent ();
				Debug.Log ("asking consent");
			}
		}
	}

#endregion

	#region Admob Functions

	private void InitializeAdmob(){

		// Initialize the Google Mobile Ads SDK.
		GoogleMobileAds.Api.MobileAds.Initialize (admobAppId);

		//Request banner
		RequestBannerBottom ();
		RequestBannerTop ();
		//Request interstitial
		RequestInterstitial ();
		//Request Rewarded Video
		RequestRewardedVideo ();

	}

	#region Banners
	private void RequestBannerBottom(){
		string adUnitId = admobBannerId;
		if(!TestMode)
		bannerViewBottom = new BannerView(adUnitId, GoogleMobileAds.Api.AdSize.SmartBanner, AdPosition.Bottom);
		else 
		bannerViewBottom = new BannerView("ca-app-pub-3940256099942544/6300978111", GoogleMobileAds.Api.AdSize.SmartBanner, AdPosition.Bottom);


		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
								.AddExtra("npa", npa.ToString())
								.Build();

		// Load the banner with the request.
		bannerViewBottom.LoadAd(request);
	}

	private void RequestBannerTop(){
		string adUnitId = admobBannerId;
		if(!TestMode)
		bannerViewTop = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		else 
		bannerViewTop = new BannerView("ca-app-pub-3940256099942544/6300978111", AdSize.SmartBanner, AdPosition.Top);

		
		// Create an empty ad request.
		 AdRequest request = new AdRequest.Builder()
								.AddExtra("npa", npa.ToString())
								.Build();
		// Load the banner with the request.
		bannerViewTop.LoadAd(request);
	}
	#endregion

	#region Interstitials
	private void RequestInterstitial(){
		string adUnitId = admobInterstitialId;
		// Initialize an InterstitialAd.
		if(!TestMode)
			interstitial = new InterstitialAd(adUnitId);
		else 
			interstitial = new InterstitialAd("ca-app-pub-3940256099942544/1033173712");

		interstitial.OnAdClosed += new EventHandler<EventArgs> (Interstitial_OnAdClosed);
		// A failed load is routed to the close handler, so both a close and a failure start a new
		// load with the stored request field.
		interstitial.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs> (Interstitial_OnAdClosed);
		interstitial.OnAdLoaded += new EventHandler<EventArgs> (Interstitial_OnAdLoaded);
		interstitial.OnAdOpening += new EventHandler<EventArgs> (Interstitial_OnAdOpening);

		// Create an empty ad request.
		request = new AdRequest.Builder()
								.Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}

	/// <summary>
	/// Interstitial_s the on ad opening.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="e">E.</param>
	void Interstitial_OnAdOpening(object sender, EventArgs e) {
		print ("Interstitial_OnAdOpening");
	}

	void Interstitial_OnAdLoaded(object sender, EventArgs e) {
	}


	void Interstitial_OnAdClosed(object sender, EventArgs e) {
		if (request != null) {
			interstitial.LoadAd (request);
		}
	}
	#endregion

	#region Rewarded Video
	/// <summary>
	/// Requests the rewarded video.
	/// </summary>
	private void RequestRewardedVideo(){
		string adUnitId = admobRewardBasedVideoAdId;
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
								.Build();
		// The rewarded ad is a shared instance, so the handler is attached when showing rather
		// than here.
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		// Load the rewarded video ad with the request.
		if(!TestMode)
		rewardBasedVideo.LoadAd(request, adUnitId);
		else 
		rewardBasedVideo.LoadAd(request, "ca-app-pub-3940256099942544/5224354917");
	}

	#endregion


	#region Bannners
	public void ShowBannerBottom(){

		if (bannerViewBottom != null) {
			bannerViewBottom.Show();
		}

		// Showing one banner hides the other, so at most one is visible through these calls.
		HideBannerTop ();
	}

	public void HideBannerBottom(){
		if (bannerViewBottom != null) {
			bannerViewBottom.Hide();
		}
	}

	public void ShowBannerTop(){

		if (bannerViewTop != null) {
			bannerViewTop.Show();
		}

		HideBannerBottom ();
	}

	public void HideBannerTop(){

		if (bannerViewTop != null) {
			bannerViewTop.Hide();
		}
	}

	public void HideAllBanners(){
		if (bannerViewBottom != null) {
			bannerViewBottom.Hide();
		}
		if(bannerViewTop != null){
			bannerViewTop.Hide();
		}
	}
	#endregion

		#region Admob Interstitial
		/// <summary>
		/// Determines whether this instance has interstitial.
		/// </summary>
		/// <returns><c>true</c> if this instance has interstitial; otherwise, <c>false</c>.</returns>
		bool HasInterstitial(){
			if(interstitial == null)
				return false;
			return interstitial.IsLoaded();
		}
			
		/// <summary>
		/// Shows the admob interstetials or tries to load it
		/// </summary>
		public void ShowAdmobInterstetials(){

			if (interstitial == null) {
				return;
			}
			// When not loaded, this only starts a load and shows nothing now. The caller gets no
			// signal either way.
			if (interstitial.IsLoaded()) {
				interstitial.Show ();
			} else {
				//if not loaded then show 
				if(request !=null)
					interstitial.LoadAd (request);
			}
		}
		#endregion

		#region Admob Reward Video
			/// <summary>
			/// Shows the admob rewarded video.
			/// </summary>
			public void ShowAdmobRewardedVideo(RewardType rewardType,int rewardAmount){

				
				if (rewardBasedVideo == null) {
					return;
				}
				if (rewardBasedVideo.IsLoaded()) {
					// The reward type and value live in shared fields that every network's
					// callbacks read. The latest show call decides what any later callback
					// reports.
					_rewardType = rewardType;
					_rewardValue = rewardAmount;
					// Removing before adding keeps exactly one subscription however often this is
					// called, so one reward raises one callback.
					rewardBasedVideo.OnAdRewarded -= RewardBasedVideo_OnAdRewarded;
					rewardBasedVideo.OnAdRewarded += RewardBasedVideo_OnAdRewarded;
					rewardBasedVideo.Show ();
				}
			}
			/// <summary>
			/// Handles when user has watch a rewarded video from Admob and user should get rewarded
			/// </summary>
			/// <param name="sender">Sender.</param>
			/// <param name="e">E.</param>
			void RewardBasedVideo_OnAdRewarded (object sender, Reward e)
			{
				_rewardVideoResults = RewardVideoResults.Completed;
				this.OnRewardedVideoCallBack.Invoke (_rewardVideoResults,_rewardType,_rewardValue);
			}
		#endregion

	#endregion

	#region Unity ADS

	/// <summary>
	/// Unity's Advertisements initilization 
	/// </summary>
	void InitilizeUnityAds(){

		string gameId = null; // needed to change by user
		gameId = UnityAdsIDs;

		if (string.IsNullOrEmpty(gameId))
		{
			UnityEngine.Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
		}
		else if (!Advertisement.isSupported)
		{
			UnityEngine.Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
		}
		else if (Advertisement.isInitialized)
		{
			UnityEngine.Debug.Log("Unity Ads is already initialized.");
		}
		else
		{
			UnityEngine.Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, TestMode ? "enabled" : "disabled"));
			// Test mode is passed only when enabled; otherwise the single-argument overload is
			// used.
			if(TestMode)
				Advertisement.Initialize(gameId, TestMode);
			else
				Advertisement.Initialize (gameId);
		}
	}

	#region UnityAds Skippable video


	private bool hasUnityAds_SkippableVideo(){
		if (!Advertisement.isInitialized){
			return false;

		}
		// With no placement argument this checks the default placement. The rewarded checks use
		// UnityAds_zoneID.
		return Advertisement.IsReady();
	}

	public bool hasUnityAds_RewardedVideo(){
		if (!Advertisement.isInitialized){
			return false;

		}
		return Advertisement.IsReady(UnityAds_zoneID);
	}
	/// <summary>
	/// Shows the unitys the skippable video if it's initialized 
	/// </summary>
	public void ShowUnitySkippable(){

		if (!Advertisement.isInitialized){
			return ;

		}
		Advertisement.Show ();
	}

	IEnumerator ShowAdWhenReady() {
		// Polls once per frame with no timeout.
		while (!Advertisement.IsReady()) {
			yield return null;
		}
		Advertisement.Show();
	}
		
	/// <summary>
	/// Shows the unity ads rewarded video.
	/// </summary>
	/// <param name="rewardType">Reward type.</param>
	/// <param name="valueOfReward">Value of reward.</param>
	public void ShowUnityAds_RewardedVideo(RewardType rewardType,int valueOfReward)
	{

		if (!Advertisement.isInitialized){
			return ;
		}
		
		if (Advertisement.IsReady(UnityAds_zoneID))
		{
			_rewardValue = valueOfReward;
			_rewardType = rewardType;
			var options = new ShowOptions {resultCallback = HandleShowResult};
			Advertisement.Show(UnityAds_zoneID, options);
		}
	}

	/// <summary>
	/// Handles the unity ads rewarded video result
	/// </summary>
	/// <param name="result">Result.</param>
	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.LogWarning ("Video was completed.");
			_rewardVideoResults = RewardVideoResults.Completed;
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			_rewardVideoResults = RewardVideoResults.Skipped;
			break;
		case ShowResult.Failed:
			Debug.LogError ("Video failed to show.");
			_rewardVideoResults = RewardVideoResults.Failed;
			break;
		}
		// A ShowResult outside the three cases leaves _rewardVideoResults at its previous value.
		if(OnRewardedVideoCallBack!=null)
			OnRewardedVideoCallBack.Invoke(_rewardVideoResults,_rewardType,_rewardValue);
	}

	#endregion
	#endregion
		
	#region ChartBoost
	private void StartChartboost (){
		Chartboost.CreateWithAppId (chartboostAppID, chartboostAppSignature);
		// Auto caching is on, and an interstitial is also cached again after every dismiss, close
		// and failed load below.
		Chartboost.setAutoCacheAds (true);
		Chartboost.cacheInterstitial (CBLocation.Default);

		Chartboost.didFailToLoadInterstitial += Chartboost_didFailToLoadInterstitial;
		Chartboost.didCloseInterstitial += ClosedChartboostInterstitials;
		Chartboost.didDismissInterstitial += Chartboost_didDismissInterstitial;

		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;

	}

	private void Chartboost_didDismissInterstitial (CBLocation location)
	{
		print ("Chartboost_didDismissInterstitial");
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	private void Chartboost_didFailToLoadInterstitial (CBLocation location, CBImpressionError error)
	{
		print ("Chartboost_didFailToLoadInterstitial");
		Chartboost.cacheInterstitial (CBLocation.Default);
	}
		
		/// <summary>
		/// Determines whether this instance has chart boost interstitial.
		/// </summary>
		/// <returns><c>true</c> if this instance has chart boost interstitial; otherwise, <c>false</c>.</returns>
		bool hasChartBoostAds_Interstitial(){

			if (!Chartboost.isInitialized ()) {
				return false;
			}

			return Chartboost.hasInterstitial(CBLocation.Default);
		}

		/// <summary>
		/// Shows the chart boost interstitial.
		/// </summary>
		public void ShowChartBoost_Interstitial(){

			if (!Chartboost.isInitialized ()) {
				return ;
			}
			// GetString returns an empty string when the key is missing, so Equals is safe here
			// and in the other RemoveAds checks.
			if(PlayerPrefs.GetString("RemoveAds").Equals("true")){
				return;
			}
			Chartboost.showInterstitial (CBLocation.Default);
		}
		
		/// <summary>
		/// Determines whether this instance has chart boost rewarded video.
		/// </summary>
		/// <returns><c>true</c> if this instance has chart boost rewarded video; otherwise, <c>false</c>.</returns>
		bool hasChartBoostAds_RewardedVideo(){

			if (!Chartboost.isInitialized ()) {
				return false;
			}

			return Chartboost.hasRewardedVideo(CBLocation.Default);
		}

		public void ShowChartBoost_RewardedVideo(){

			if (!Chartboost.isInitialized ()) {
				return ;
			}
		
			Chartboost.showRewardedVideo (CBLocation.Default);
		}


		/// <summary>
		/// The callbacks report whatever reward type and value were stored last. The overload
		/// without arguments leaves the previous values in place.
		/// </summary>
		public void ShowChartBoost_RewardedVideo(RewardType rewardType,int valueOfReward){
			if (!Chartboost.isInitialized ()) {
				return;
			}
			_rewardValue = valueOfReward;
			_rewardType = rewardType;
			Chartboost.showRewardedVideo (CBLocation.Default);
		}


		private void ClosedChartboostInterstitials(CBLocation location){
			print ("ClosedChartboostInterstitials");
			Chartboost.cacheInterstitial (CBLocation.Default);
		}

		private void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) {
			if(OnRewardedVideoCallBack!=null){
				_rewardVideoResults = RewardVideoResults.Failed;
				this.OnRewardedVideoCallBack.Invoke(_rewardVideoResults,_rewardType,_rewardValue);
			}
		}

		private void didDismissRewardedVideo(CBLocation location) {
			if(OnRewardedVideoCallBack!=null){
				_rewardVideoResults = RewardVideoResults.Skipped;
				this.OnRewardedVideoCallBack.Invoke(_rewardVideoResults,_rewardType,_rewardValue);
			}

		}

		private void didCloseRewardedVideo(CBLocation location) {
			Chartboost.cacheRewardedVideo(CBLocation.Default);

		}

		private void didCompleteRewardedVideo(CBLocation location, int reward) {
			// The next rewarded video is cached before the callback runs, so a handler that shows
			// another video right away finds it loading.
			Chartboost.cacheRewardedVideo(CBLocation.Default);
			if(OnRewardedVideoCallBack!=null){
				_rewardVideoResults = RewardVideoResults.Completed;
				this.OnRewardedVideoCallBack.Invoke(_rewardVideoResults,_rewardType,_rewardValue);
			}
		}

		#endregion

	#region GA Functions
		public void SetEvent(string EventName){
		
		}

		public void SetEventWithParam (string ScreenName, string EventName, int value){
		
		}
	#endregion

	#region OpenIAB Functions


	private void InitializeOpenIab(){
		var gpKey = base64Key;
		var amazonKey = base64Key;
		var yandexKey = base64Key;
		var options = new OnePF.Options();
		// Timeouts are in milliseconds: 20000 is 20 s for the inventory check and 10000 is 10 s
		// for store discovery.
		options.checkInventoryTimeoutMs = 20000;
		options.discoveryTimeoutMs = 10000;
		options.checkInventory = false;
		options.verifyMode = OnePF.OptionsVerifyMode.VERIFY_EVERYTHING;
		options.prefferedStoreNames = new [] { OnePF.OpenIAB_Android.STORE_GOOGLE };
		options.availableStoreNames = new [] { OnePF.OpenIAB_Android.STORE_GOOGLE };
		// All three store entries use the same base64Key.
		options.storeKeys = new Dictionary<string,string> {
			{ OnePF.OpenIAB_Android.STORE_GOOGLE, gpKey },
			{ OnePF.OpenIAB_Android.STORE_YANDEX, amazonKey },
			{ OnePF.OpenIAB_Android.STORE_SLIDEME, yandexKey }
		};
		options.storeSearchStrategy = OnePF.SearchStrategy.INSTALLER_THEN_BEST_FIT;
		OnePF.OpenIAB.init(options);
	}

	/// <summary>
	/// Purchases the product.
	/// </summary>
	/// <param name="sku">Sku.</param>
	public void PurchaseProduct(string sku){
		// _isInitialized is set only by billingSupportedEvent. Before that, purchase calls are
		// ignored and raise no callback.
		if (_isInitialized) {
			OnePF.OpenIAB.purchaseProduct (sku, string.Empty);
		}
	}

	/// <summary>
	/// Gets the product localized price.
	/// </summary>
	/// <returns>The local price.</returns>
	/// <param name="sku">Sku.</param>
	public string GetLocalizedPrice(string sku){
		if (_isInitialized) {
			// The query result arrives later through queryInventorySucceededEvent, so this returns
			// the price from the previous inventory. It returns "-- --" until one query has
			// succeeded.
			OnePF.OpenIAB.queryInventory (new string[]{ sku });
			if (_inventory != null) {
				return _inventory.GetSkuDetails (sku).Price;
			} else {
				return "-- --";
			}
		}
		else
			return "-- --";
	}

	#endregion

	#region GooglePlayBilling
	void billingSupportedEvent() {
		_isInitialized = true;
		Debug.Log("billingSupportedEvent");
	}
	void billingNotSupportedEvent(string error) {
		Debug.Log("billingNotSupportedEvent: " + error);
	}
	void queryInventorySucceededEvent(OnePF.Inventory inventory) {
		Debug.Log("queryInventorySucceededEvent: " + inventory);
		if (inventory != null) {
			_inventory = inventory;
		} else {
			Debug.Log ("Query not Succeeded");
			}
	}

	void queryInventoryFailedEvent(string error) {
		Debug.Log("queryInventoryFailedEvent: " + error);
	}
	void purchaseSucceededEvent(OnePF.Purchase purchase) {
		Debug.Log("purchaseSucceededEvent: " + purchase);
		this.OnItemPurchased(true, purchase.Sku);
	}
	void purchaseFailedEvent(int errorCode, string errorMessage) {
		Debug.Log("purchaseFailedEvent: " + errorMessage);
		if (OnItemPurchased != null)
			this.OnItemPurchased(false, string.Empty);
	}
	void consumePurchaseSucceededEvent(OnePF.Purchase purchase) {
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
	}
	void consumePurchaseFailedEvent(string error) {
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}
	#endregion

	#region Pop Ups

	#region Rate Us or Remove Ads POP UPs
	public void ShowRateUsPopUp(){
		if(PlayerPrefs.GetString("RateUsClicked").Equals("true")){
			Debug.Log("User has rated this app, No need to show this pop up any more");
			return;
		}
		DialogBox _popUp = Instantiate (DialogBox, Vector3.zero, Quaternion.identity);
		_popUp.GetComponent<DialogBox> ().SetPopUpDetails ("RateUsPopUp","Will you Rate Us?","Yes","No","You might have liked our game, tap on YES and give us a review.");
		_popUp.transform.SetParent (CanvasObj.transform,false);
	}


	public void ShowRemoveAdsPopUp(){
		if(PlayerPrefs.GetString("RemoveAds").Equals("true")){
			Debug.Log("Remove Ads has been purchased, No need to show this pop up any more");
			return;
		}
		DialogBox _popUp = Instantiate (DialogBox, Vector3.zero, Quaternion.identity);
		_popUp.GetComponent<DialogBox> ().SetPopUpDetails ("RemoveAdsPopUp","Want to remove ads?","Yes","No","Tap on YES and purchase REMOVE_ADS bundle to make your game free from ads.");
		_popUp.transform.SetParent (CanvasObj.transform,false);
	}


	#endregion

	/// <summary>
	/// Shows the pop up, with two buttons cancel and positive buttons, with or without instruction and image. 
	/// Delegates are created for every button and every popup, u need to add corresponding functionality in them,
	/// by simply adding event to them. Always provide a PopUp name before making it.
	/// </summary>
	/// <param name="popUpName">Name of the pop up.</param>
	/// <param name="heading">Heading of pop up.</param>
	/// <param name="positiveButtonText">Name for positive button.</param>
	/// <param name="negativeButtonText">Name for negative button.</param>
	/// <param name="instruction">Instruction, leave empty if no instruction is to be given.</param>
	/// <param name="image">Image with in pop up boundaries.</param>
	public void ShowPopUp(string popUpName,string heading,string positiveButtonText,string negativeButtonText="",string instruction="",Sprite image=null){
		DialogBox _popUp = Instantiate (DialogBox, Vector3.zero, Quaternion.identity);
		// The overload is chosen from which texts are empty. ShowPopUp("A","H","OK") uses the
		// short form with no second button. A null instruction is not string.Empty, so it reaches
		// the full overload.
		if (negativeButtonText == string.Empty && instruction != string.Empty) {
			_popUp.GetComponent<DialogBox> ().SetPopUpDetails (popUpName, heading, positiveButtonText, instruction,image);
		} 
		else if (instruction == string.Empty) {
			_popUp.GetComponent<DialogBox> ().SetPopUpDetails (popUpName, heading, positiveButtonText,image);	
		}
		else
		_popUp.GetComponent<DialogBox> ().SetPopUpDetails (popUpName,heading,positiveButtonText,negativeButtonText,instruction,image);
		_popUp.transform.SetParent (CanvasObj.transform,false);
	}

	#endregion		


	#region Ask For Consent

	/// <summary>
	/// Asks for consent.
	/// </summary>
	public void AskConsent(){
		ShowAgePopUp ();
	}

	/// <summary>
	/// Shows the consent popup box.
	/// </summary>
	public void ShowConsentPopup(){
		DialogBox _popUp = Instantiate (consentDialog, Vector3.zero, Quaternion.identity);
		_popUp.name = "Consent";
		_popUp.transform.SetParent (CanvasObj.transform,false);
	}

		/// <summary>
		/// Shows the age popup to validate age.
		/// </summary>
		void ShowAgePopUp(){
			DialogBox _popUp = Instantiate (DialogBox, Vector3.zero, Quaternion.identity);
			_popUp.GetComponent<DialogBox> ().SetPopUpDetails ("AgePopUp","Age Verification","Yes","No","Are you under 16?");
			_popUp.transform.SetParent (CanvasObj.transform,false);
		}

			/// <summary>
			/// Sets the consent.
			/// </summary>
			/// <param name="_consent">If set to <c>true</c> consent.</param>
			public void SetConsent(bool _consent){
				// The value is written in bool.ToString() form ("True"/"False"). ConsentReceived
				// is set to "true", so StartConsent will not ask again.
				PlayerPrefs.SetString ("UserConsent", _consent.ToString());
				PlayerPrefs.SetString ("ConsentReceived", "true");
				Debug.Log ("Consent Received");
			}

	#endregion

	#region Placements
	//Fullfill these functions with your specific placements, e.g below are the optimize real time ads placement
	#region Optimized Real Time Placemennts
	public void OnLoading(){
		// The RemoveAds purchase flag is checked before any network, so nothing is shown once it
		// is "true".
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		if (WillShowPlacementAds(Placement_OnLoading)==false) {
			if (hasUnityAds_SkippableVideo ()) {
				ShowUnitySkippable ();
			}else if (HasInterstitial()) {
				ShowAdmobInterstetials ();
			}else if (HasCustomAd ()) {
				ShowCustomAd ();
			}
		}
	}
	public void OnHomeButton(){
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		if (WillShowPlacementAds(Placement_OnHomeButton)==false) {
			if (hasUnityAds_SkippableVideo ()) {
				ShowUnitySkippable ();
			}else if (HasInterstitial()) {
				ShowAdmobInterstetials ();
			}else if (HasCustomAd ()) {
				ShowCustomAd ();
			}
		}
	}
	public void OnNextButton(){
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}

		if (WillShowPlacementAds(Placement_OnNextButton)==false) {
			if (hasUnityAds_SkippableVideo ()) {
				ShowUnitySkippable ();
			}else if (HasInterstitial()) {
				ShowAdmobInterstetials ();
			}else if (HasCustomAd ()) {
				ShowCustomAd ();
			}																			
		}
	}
	public void OnReplayButton(){
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		if (WillShowPlacementAds(Placement_OnReplayButton)==false) {
			// Replay tries the Admob interstitial before Unity, unlike the other placements.
			if (HasInterstitial()) {
				ShowAdmobInterstetials ();
			}else if (hasUnityAds_SkippableVideo ()) {
				ShowUnitySkippable ();
			}else if (HasCustomAd ()) {
				ShowCustomAd ();
			}
		}
	}
	public void OnGamePause(){
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		if (WillShowPlacementAds(Placement_OnGamePause)==false) {
			if (hasUnityAds_SkippableVideo ()) {
				ShowUnitySkippable ();
			}else if (HasInterstitial()) {
				ShowAdmobInterstetials ();
			}else if (HasCustomAd ()) {
				ShowCustomAd ();
			}
		}
	}
	public void OnGameFail(){
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		if (WillShowPlacementAds(Placement_OnGameFail)==false) {
			if (hasUnityAds_SkippableVideo ()) {
				ShowUnitySkippable ();
			}else if (HasInterstitial()) {
				ShowAdmobInterstetials ();
			}else if (HasCustomAd ()) {
				ShowCustomAd ();
			}
		}
	}
	public void OnGameComplete(){
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		if (WillShowPlacementAds(Placement_OnGameComplete)==false) {
			if (hasUnityAds_SkippableVideo ()) {
				ShowUnitySkippable ();
			}else if (HasInterstitial()) {
				ShowAdmobInterstetials ();
			}else if (HasCustomAd ()) {
				ShowCustomAd ();
			}
		}
	}
	public void OnMoreGames(){
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		if (WillShowPlacementAds(Placement_OnMoreGames)==false) {
			// This placement and the two below do not fall back to the Admob interstitial.
			if (hasUnityAds_SkippableVideo ()) {
				ShowUnitySkippable ();
			}else if (HasCustomAd ()) {
				ShowCustomAd ();
			}
		}
	}
	public void OnExitScreen(){
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		if (WillShowPlacementAds(Placement_OnExitScreen)==false) {
			if (hasUnityAds_SkippableVideo ()) {
				ShowUnitySkippable ();
			}else if (HasCustomAd ()) {
				ShowCustomAd ();
			}
		}
	}
	public void OnSettingsScreen(){
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		if (WillShowPlacementAds(Placement_OnSettingsScreen)==false) {
			if (hasUnityAds_SkippableVideo ()) {
				ShowUnitySkippable ();
			}else if (HasCustomAd ()) {
				ShowCustomAd ();
			}
		}
	}

				/// <summary>
				/// Wills the type of the show placement ads with given placement. 
				/// Admob requires atleast 24 hours to get ready for showing intersitials
				/// And hence returns already initlized Ads SDk,Unity/Chartboost
				/// </summary>
				/// <returns><c>true</c>, if ads placement of given type exists, <c>false</c> otherwise.</returns>
				/// <param name="placement">Placement.</param>
				bool WillShowPlacementAds(string placement){
			// Placement strings must match "Unity", "Chartboost" or "Admob" exactly. Any other
			// value returns false, and the caller uses its own fallback order. A true result means
			// an ad has already been shown.
			switch (placement) {
			case "Unity":
				if (hasUnityAds_SkippableVideo ()) {
					ShowUnitySkippable ();
					return true;
				}
				else
					return false;
			case "Chartboost":
				if (hasChartBoostAds_Interstitial ()) {
					ShowChartBoost_Interstitial ();
					return true;
				}
				else
					return false;
			case "Admob":
				if (HasInterstitial ()) {
					ShowAdmobInterstetials ();
					return true;
				}
				else
					return false;
			default:
				return false;

			}
		}

		public void LoadCustomAds(Sprite[] adSprites, string[] adsLinks){
			allCustomAds = adSprites;
			allCustomAdsLinks = adsLinks;
		}

		private void ShowCustomAd(){
			// Random.Range with ints excludes the maximum, so the index is valid for allCustomAds.
			// allCustomAdsLinks must be at least as long, or indexing it throws. A null sprite at
			// the chosen index shows nothing.
			int randomAdSelecter = UnityEngine.Random.Range (0, allCustomAds.Length);

			if (allCustomAds [randomAdSelecter] == null) {
				return;
			}
			CustomAd _popUp = Instantiate (customAdDialog, Vector3.zero, Quaternion.identity);
			_popUp.SetCustomAd (allCustomAdsLinks[randomAdSelecter],allCustomAds[randomAdSelecter]);
			_popUp.transform.SetParent (CanvasObj.transform,false);
		}

		private bool HasCustomAd(){
			// Covers both never loaded and loaded with an empty array, so ShowCustomAd never sees
			// a zero-length range.
			if (allCustomAds==null || allCustomAds.Length==0) {
				return false;
			}
			return true;
		}


		#endregion
	#endregion
}
