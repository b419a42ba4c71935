// Ad placements and popups, ad IDs from the server, loading screens, played through
// the menu's buttons (settings' Ads Test panel holds AdsTestManager's buttons).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AdsTests
{
	const string Unity = "[Unity Ads] showing video", AdMob = "[AdMob] interstitial shown (inter-1)", Chartboost = "[Chartboost] interstitial shown (Default)";
	/// <summary>
	/// Placements and Networks are parallel arrays: Serve writes Placement_On{Placements[i]} with
	/// Networks[i]. So Placement_OnLoading is Chartboost and Placement_OnExitScreen is None. Both
	/// arrays must stay the same length, because Serve indexes Networks by the Placements index.
	/// </summary>
	static readonly string[] Placements = { "Loading", "HomeButton", "NextButton", "ReplayButton", "GamePause", "GameFail", "GameComplete", "MoreGames", "ExitScreen", "SettingsScreen" };
	static readonly string[] Networks = { "Chartboost", "Admob", "Unity", "Admob", "Unity", "Chartboost", "Unity", "Chartboost", "None", "Chartboost" };
	/// <summary>
	/// These are the Ads Test panel's buttons, clicked in this order by
	/// EachPlacementShowsTheAdItsRulesChoose, whose expected array pairs with them index by index.
	/// </summary>
	static readonly string[] TestButtons = { "EveryLoadingScreen", "HomeButton", "ReplayButton", "GamePausePanel", "GameFailPanel", "GameCompletePanel", "MoreGameExitPanel", "ExitGamePanel", "SettingsGamePanel" };
	/// <summary>
	/// A static field, so once the blank Gameplay scene is registered it stays true for the rest of
	/// the process, and later runs skip the registration.
	/// </summary>
	static bool gameplayRegistered;

	// A returning player's menu (no welcome or daily bonus), its ad IDs served from a folder.
	static void Menu(Action prepare = null, int interval = 48)
	{
		Game.Start("Main_Menu", () =>
		{
			PlayerPrefs.SetInt("StartCashAwarded", 1);
			PlayerPrefs.SetInt("HasLogin", 0);
			PlayerPrefs.SetString("LoginDayTime", DateTime.Now.ToString());
			// Serve runs inside prepare because Game.Start first makes a new data folder and
			// clears ADMEDIATION_BASE_URL. Called before Game.Start, it would write into the old
			// folder, and its variable would be wiped.
			Serve("inter-1", interval);
			// prepare runs after the defaults, so a test can add to them, such as storing
			// RemoveAds.
			if (prepare != null)
				prepare();
		}, 1.5f);
	}

	/// <summary>
	/// Rebuilds the menu without Game.Start. The data folder and the environment variables are
	/// kept, so a cached GameIds.xml and any new ads.json or geo answer are what the next start
	/// sees.
	/// </summary>
	static void Restart()
	{
		Engine.Reset();
		Engine.StartScene("Main_Menu");
		Engine.Advance(1.5f);
	}

	// Writes the account's ads.json (what AdMediation answers) and points ADMEDIATION_BASE_URL at it.
	static void Serve(string interstitial, int interval)
	{
		// The layout is dir/<AccountKey>/ads.json, and ADMEDIATION_BASE_URL points at dir itself.
		string dir = Path.Combine(Game.Data, "server");
		Directory.CreateDirectory(Path.Combine(dir, Managers.AccountKey));
		// Built by concatenation. The interval is written unquoted, as a number. Serve("inter-1",
		// 48) gives ..."TimeInterval": 48, "Placement_OnLoading": "Chartboost", and so on. The
		// final "}}" closes UserApp and the root object.
		string json = "{\"UserApp\": {\"AdmobAppId\": \"app-1\", \"AdmobBanner\": \"banner-1\", \"AdmobInterstitials\": \"" + interstitial
			+ "\", \"UnityAddKey\": \"unity-1\", \"CBAppId\": \"cb-1\", \"CBAppSignature\": \"sig\", \"TimeInterval\": " + interval;
		for (int i = 0; i < Placements.Length; i++)
			json += ", \"Placement_On" + Placements[i] + "\": \"" + Networks[i] + "\"";
		File.WriteAllText(Path.Combine(dir, Managers.AccountKey, "ads.json"), json + "}}");
		Environment.SetEnvironmentVariable("ADMEDIATION_BASE_URL", new Uri(dir).AbsoluteUri);
	}

	/// <summary>
	/// Commands.Click answers "" on success. Any other text fails the assertion at that button, and
	/// the names are clicked in the order given.
	/// </summary>
	static void Click(params string[] names)
	{
		foreach (string name in names)
			Assert.Equal("", Commands.Click(name));
	}

	// The full-screen ads the stand-ins print while play runs.
	static string Ads(Action play)
	{
		// Keeps lines that start with "[" and mention " shown" or " showing", but drops banner
		// lines. An empty result means no full-screen ad was shown during play.
		return string.Join("\n", Game.Log(play).Split('\n').Where(l => l.StartsWith("[") && !l.Contains("banner") && (l.Contains(" shown") || l.Contains(" showing"))));
	}

	/// <summary>
	/// True when Commands.Find, with its default arguments, returns an object.
	/// </summary>
	static bool Shown(string name) { return Commands.Find(name) != null; }

	[Fact]
	public void EachPlacementShowsTheAdItsRulesChoose()
	{
		Menu();
		// Opening Settings shows the SettingsScreen placement's ad: Networks[9] is Chartboost.
		Assert.Equal(Chartboost, Ads(() => Click("Settings")));
		Click("Ads Test");
		// Each placement reads its own network (Loading's differs from the next button's); "None" falls back to a Unity video.
		string[] expected = { Chartboost, AdMob, AdMob, Unity, Chartboost, Unity, Chartboost, Unity, Chartboost };
		for (int i = 0; i < TestButtons.Length; i++)
			Assert.Equal(expected[i], Ads(() => Click(TestButtons[i])));
		// NextButton's network is Unity (Networks[2]), while Loading's is Chartboost.
		Assert.Equal(Unity, Ads(AdsManager.Instance.OnNextButton));
		// A single ShowBanner click is expected to log both lines, using banner-1 from ads.json.
		string log = Game.Log(() => Click("ShowBanner"));
		Assert.Contains("[AdMob] banner Bottom shown (banner-1)", log);
		Assert.Contains("[AdMob] banner Top hidden (banner-1)", log);
		Assert.Equal("[AdMob] rewarded video shown (ca-app-pub-0000000000000000/0000000003)", Ads(() => Click("ShowAdmobRewardBasedVideo")));
		Assert.Contains("Video was completed.", Game.Log(() => Click("ShowUnityRewardedVideo")));
		Assert.Equal("[Chartboost] rewarded video shown (Default)", Ads(() => Click("ShowChartBoost_RewardedVideo")));
		// No payment has been marked yet, so the purchase is reported unpaid and the price comes
		// back as "-- --".
		Assert.Contains("Purchase of remove_ads not paid", Game.Log(() => Click("PurchaseProduct")));
		Assert.Contains("-- --", Game.Log(() => Click("GetLocalizedPrice")));
		Click("Back", "Play", "Level 1");
		// Leaving the level with Next is expected to hide the bottom banner.
		Assert.Contains("[AdMob] banner Bottom hidden (banner-1)", Game.Log(() => Click("Next")));
	}

	[Fact]
	public void NoAdsOnceRemoveAdsIsStored()
	{
		// RemoveAds is stored before the scene is built, so the menu starts with it already set.
		Menu(() => PlayerPrefs.SetString("RemoveAds", "true"));
		Click("Settings", "Ads Test");
		// Every placement button, plus the Chartboost interstitial and the remove-ads popup
		// button, must produce no full-screen ad.
		foreach (string button in TestButtons.Concat(new[] { "ShowChartBoost_Interstitial", "ShowRemoveAdsPopUp" }))
			Assert.Equal("", Ads(() => Click(button)));
		Assert.False(Shown("RemoveAdsPopUp"));
	}

	[Fact]
	public void WithoutAVideoPlacementsFallBackAndTheCustomAdOpensItsLink()
	{
		Menu();
		// With no Unity video ready, GamePause (Unity) falls back to AdMob. ExitScreen (None)
		// shows no network ad and opens the custom ad instead, which the Game Image sprite
		// confirms.
		Advertisement.Ready = false;
		Click("Settings", "Ads Test");
		Assert.Equal(AdMob, Ads(() => Click("GamePausePanel")));
		Assert.Equal("", Ads(() => Click("ExitGamePanel")));
		Assert.Equal("other game", Commands.Find("Game Image").GetComponent<Image>().overrideSprite.name);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.studio.othergame", Game.Log(() => Click("Download")));
		Click("Close");
		// Close must remove the custom ad's clone.
		Assert.False(Shown("CustomAd(Clone)"));
	}

	[Fact]
	public void PopupsDoWhatTheirButtonsSay()
	{
		Menu();
		Click("Settings");
		Assert.Contains("OpenURL: https://www.studio.example/privacy-policy", Game.Log(() => Click("Privacy Policy")));
		Click("Consent");
		Assert.Equal("Allow personalised ads?", Commands.Find("Instruction").GetComponent<Text>().text);
		Click("Yes");
		// Yes stores both keys as strings: UserConsent "True" and ConsentReceived "true".
		Assert.True(PlayerPrefs.GetString("UserConsent") == "True" && PlayerPrefs.GetString("ConsentReceived") == "true");
		// What the geo check does for a player in the EU: the age popup, then consent on "No".
		AdsManager.Instance.AskConsent();
		// One frame lets the age popup appear. The first No answers the age question and opens
		// Consent; the second No stores "False".
		Engine.Frame();
		Click("No");
		Assert.True(Shown("Consent"));
		Click("No");
		Assert.Equal("False", PlayerPrefs.GetString("UserConsent"));

		Click("Ads Test", "ShowRateUsPopUp");
		Assert.Equal("Will you Rate Us?", Commands.Find("RateUsPopUp").GetComponentInChildren<Text>().text);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", Game.Log(() => Click("Yes")));
		Click("ShowRateUsDialog");
		Assert.False(Shown("RateUsPopUp"));
		// Yes on the remove-ads popup stores nothing while the purchase is unpaid. Only after
		// MarkPaidForTest does the dialog's Yes store "true", so this order is needed.
		Click("ShowRemoveAdsPopUp", "Yes");
		Assert.Equal("", PlayerPrefs.GetString("RemoveAds"));
		OnePF.OpenIAB.MarkPaidForTest(Globals.removeAds);
		Click("ShowRemoveAdsDialog", "Yes");
		Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
	}

	// What the geo lookup answers, served for its host.
	static void Geo(string answer)
	{
		// The answer is written as ip-api.com/json/index.html under the data folder, and
		// WWW_OTHER_HOSTS points at that folder.
		string dir = Directory.CreateDirectory(Path.Combine(Game.Data, "ip-api.com", "json")).FullName;
		File.WriteAllText(Path.Combine(dir, "index.html"), answer);
		Environment.SetEnvironmentVariable("WWW_OTHER_HOSTS", new Uri(Game.Data).AbsoluteUri);
	}

	[Fact]
	public void AStartInTheEUAsksTheAge()
	{
		// The lookup answers ISO codes: the United Kingdom is GB.
		Menu(() => Geo("{\"countryCode\":\"GB\"}"));
		Assert.Equal("Are you under 16?", Commands.Find("Instruction").GetComponent<Text>().text);
		// An answer without a country (an error or a rate limit) asks nothing and throws nothing.
		Geo("{\"status\":\"fail\",\"message\":\"quota\"}");
		// Restart keeps the data folder, so the second geo answer replaces the first before the
		// menu starts again.
		Assert.DoesNotContain("Exception", Game.Log(Restart));
		Assert.False(Shown("AgePopUp"));
	}

	[Fact]
	public void AFreshStartFetchesTheIdsAndStoresThem()
	{
		Menu();
		// A fresh folder has no cached IDs, so they come from ads.json and are expected to be
		// written to GameIds.xml.
		string xml = File.ReadAllText(Path.Combine(Game.Data, "GameIds.xml"));
		Assert.Contains("<AdmobInterstitials>inter-1</AdmobInterstitials>", xml);
		Assert.Contains("<Placement_OnExitScreen>None</Placement_OnExitScreen>", xml);
		Assert.True(AdsManager.Instance.admobAppId == "app-1" && AdsManager.Instance.Placement_OnHomeButton == "Admob");
		Assert.True(Advertisement.isInitialized && ChartboostSDK.Chartboost.isInitialized());
	}

	[Fact]
	public void WithinTheIntervalTheCachedIdsAreUsed()
	{
		Menu();
		// ads.json now names inter-2, but within the 48 interval the restart keeps inter-1 from
		// the cache.
		Serve("inter-2", 48);
		Assert.Contains("Ads Ids are loaded from local XML", Game.Log(Restart));
		Assert.Equal("inter-1", AdsManager.Instance.admobInterstitialId);
	}

	[Fact]
	public void PastTheIntervalTheIdsAreFetchedAndAFailedFetchUsesTheCache()
	{
		// An interval of 0 makes every restart fetch, so inter-2 arrives. When ads.json is then
		// deleted the fetch fails, and the cached inter-2 stays.
		Menu(null, 0);
		Serve("inter-2", 0);
		Restart();
		Assert.Equal("inter-2", AdsManager.Instance.admobInterstitialId);
		File.Delete(Path.Combine(Game.Data, "server", Managers.AccountKey, "ads.json"));
		Assert.Contains("Couldn't open file", Game.Log(Restart));
		Assert.Equal("inter-2", AdsManager.Instance.admobInterstitialId);
	}

	// The progress each frame shows (read after Update, before the frame ends and the scene loads).
	static string LoadAndWatch(string text, string bar)
	{
		// Hooks Engine.FrameUpdate to record the text and fill of each frame. The loop stops after
		// 30 frames or once the starting Canvas is destroyed, meaning the scene has loaded.
		var seen = new List<string>();
		GameObject canvas = Commands.Find("Canvas");
		Action<float> look = dt =>
		{
			// The text object may be missing in some frames; only frames where it exists are
			// recorded.
			if (Commands.Find(text))
				seen.Add(Commands.Find(text).GetComponent<Text>().text + " " + Commands.Find(bar).GetComponent<Image>().fillAmount.ToString("0.0"));
		};
		Engine.FrameUpdate += look;
		for (int i = 0; i < 30 && canvas; i++)
			Engine.Frame();
		// Unhooked, so later frames and tests add nothing to seen.
		Engine.FrameUpdate -= look;
		return string.Join(",", seen);
	}

	[Fact]
	public void LoadingScreensRiseTo90PercentThenLoad()
	{
		// Ten frames run from 0 % to 90 % in steps of 10; the load follows them.
		string steps = "0 % 0.0,10 % 0.1,20 % 0.2,30 % 0.3,40 % 0.4,50 % 0.5,60 % 0.6,70 % 0.7,80 % 0.8,90 % 0.9";
		Menu();
		string ads = Ads(() =>
		{
			AdsManager.Instance.LoadScene(0);
			Assert.Equal(steps, LoadAndWatch("Percentage", "Filler"));
		});
		// Afterwards the menu's Canvas is back, the loading clone is gone, and no ad was shown.
		Assert.True(Shown("Canvas") && !Shown("Loading(Clone)") && ads == "");
		Menu();
		Click("Gun Store", "Play", "Mission 1");
		Engine.Advance(1.5f);
		Click("Play");
		// Substring(8) drops "0 % 0.0,", which is eight characters, so this screen's first
		// recorded frame reads 10 %.
		Assert.Equal(steps.Substring(8), LoadAndWatch("Progress", "Bar"));
		Assert.Equal("Game_Play", SceneManager.GetActiveScene().name);
		// Back in the menu, its scene's copy of the manager is dropped before it starts anything.
		Assert.DoesNotContain("[SupportService]", Game.Log(() => { SceneManager.LoadScene("Main_Menu"); Engine.Frame(); }));
	}

	[Fact]
	public void LoadingGameplayShowsOneAdHalfWay()
	{
		Menu();
		// No scene of this game is named "Gameplay" (the ads package's name); a blank one shows the rule.
		if (!gameplayRegistered)
			Engine.RegisterScene("Gameplay", () => { });
		gameplayRegistered = true;
		// The two logs joined must hold exactly one Chartboost line: the Loading placement's
		// network.
		Assert.Equal(Chartboost, Ads(() => AdsManager.Instance.LoadScene("Gameplay")) + Ads(() => LoadAndWatch("Percentage", "Filler")));
		Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
	}
}
