// The Main_Menu scene: the MenuController canvas (main menu, level, player and gun selection,
// settings, shop, daily bonus, welcome, exit) and MainMenuController's screens (missions, gun
// store, loading, more games), wired as the editor would.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using SelnoRel;
using B = Build;

public static class MainMenuScene
{
	/// <summary>
	/// Unlike the gameplay scene, this always builds the managers. The canvas stays inactive until
	/// every field is wired, so its components' Awake and OnEnable see a complete setup.
	/// </summary>
	public static void Build()
	{
		Managers.Build();
		Camera cam = B.Add<Camera>("Main Camera");
		cam.tag = "MainCamera";
		cam.gameObject.AddComponent<AudioListener>();
		cam.gameObject.AddComponent<FPSDisplay>();
		Effects.MenuBackdrop(cam);
		// This is an inactive holder for templates such as the coins particle effect, so they do
		// not run themselves.
		Transform prefabs = B.Object("Prefabs", null, false).transform;

		GameObject canvas = B.Object("Canvas", null, false);
		Transform c = canvas.transform;
		// The three sources are added in the order click, start game, menu music. Index 2
		// therefore refers to the music, and only that one loops; reordering this list changes
		// which source loops.
		foreach (AudioClip clip in new[] { B.Clip("click", 0.2f), B.Clip("start game", 2), B.Clip("menu music", 60) })
			canvas.AddComponent<AudioSource>().clip = clip;
		canvas.GetComponents<AudioSource>()[2].loop = true;
		MenuController mc = canvas.AddComponent<MenuController>();
		MainMenuController mm = canvas.AddComponent<MainMenuController>();
		CheckDailyBonuns daily = canvas.AddComponent<CheckDailyBonuns>();
		// The device back key is routed to MenuController.BackBtn.
		canvas.AddComponent<BackKey>().onBack.AddListener(mc.BackBtn);

		// Top bar: the menu's Dollars and MainMenuController's cash and gold.
		mc.topBar = (RectTransform)B.Panel("Top Bar", c).transform;
		Effects.Atlas(canvas, "topbar", "cash");
		Effects.AtlasImage("Background", mc.topBar, "topbar");
		mc.currencyParent = B.Panel("Dollars", mc.topBar);
		Effects.AtlasImage("Icon", mc.currencyParent.transform, "cash");
		mc.totalDollarsText = B.Text("Amount", mc.currencyParent.transform, "0");
		mm.cashText = B.Text("Cash", mc.topBar);
		mm.goldText = B.Text("Gold", mc.topBar);
		B.Button("Shop", mc.topBar, mc.showStoreOnClick);

		// MainMenuController's screen 1: the menu flow.
		Transform menu = B.Panel("Menu", c).transform;
		mc.mainMenuParent = B.Panel("Main Menu", menu);
		Transform main = mc.mainMenuParent.transform;
		// Tween_Scale on the Play button runs with speed 1.
		B.Button("Play", main, mc.nextFromMainMenu).gameObject.AddComponent<Tween_Scale>().speed = 1;
		B.Button("Gun Store", main, mm.OnStoreButtonClick);
		Button missions = B.Button("Missions", main, mm.OnMissionButtonClick);
		// The missions button keeps its lock image on a MissionButtonController.
		missions.gameObject.AddComponent<MissionButtonController>().lockImage = B.Image("Lock", missions.transform, "lock").gameObject;
		B.Button("Watch Video", main, mc.watchVideoOnClick);
		mc.achievementBtn = B.Button("Achievements", main, mc.showAchievementsScreen).image;
		B.Text("Label", mc.achievementBtn.transform, "Achievements");
		B.Button("Statistics", main, mc.showStatScreen);
		B.Button("Leaderboard", main, mc.showLeaderboardScreen);
		B.Button("Settings", main, mc.settingsOnClick);
		B.Button("More Games", main, mc.moreGamesOnClick);
		B.Button("Rate Us", main, mc.rateUsOnClick);
		B.Button("Exit", main, mc.ShowExitPanel);

		mc.levelSelectionParent = B.Panel("Level Selection", menu, false);
		mc.levelBtns = new LevelBtnController[5];
		for (int i = 0; i < 5; i++)
		{
			// n is copied on each pass because the for variable is shared by every iteration.
			// Lambdas capturing i would all see its final value of 5 and call levelSelected(6)
			// instead of 1 to 5.
			int n = i + 1;
			// Each level button both calls levelSelected with its number and stores that number in
			// levelNumber.
			LevelBtnController level = B.Button("Level " + n, mc.levelSelectionParent.transform, () => mc.levelSelected(n)).gameObject.AddComponent<LevelBtnController>();
			level.levelNumber = n;
			level.lockImage = B.Image("Lock", level.transform, "lock").gameObject;
			// Every level button has its own Next button, all wired to the same
			// nextFromlevelSelection.
			level.nextBtn = B.Button("Next", level.transform, mc.nextFromlevelSelection).gameObject;
			level.nextBtn.AddComponent<LevelBtnAnimationController>();
			mc.levelBtns[i] = level;
		}
		B.Button("Back", mc.levelSelectionParent.transform, mc.backFomLevelSelection);

		mc.playerParent = B.Panel("Player Selection", menu, false);
		Transform pp = mc.playerParent.transform;
		PlayerSelectionController ps = mc.playerParent.AddComponent<PlayerSelectionController>();
		ps.mainMenu = mc;
		ps.buttonsParent = (RectTransform)B.Panel("Players", pp).transform;
		ps.players = new PlayerSelectionBtnController[2];
		var prices = new Text[2];
		for (int i = 0; i < 2; i++)
		{
			// The index is copied for the same closure reason as the level buttons, so each
			// player's Select and Buy pass 0 or 1.
			int n = i;
			PlayerSelectionBtnController p = B.Image("Player " + (i + 1), ps.buttonsParent, "soldier " + (i + 1)).gameObject.AddComponent<PlayerSelectionBtnController>();
			p.playerName = i == 0 ? "Commando" : "Ranger";
			p.playerIndex = i;
			// Prices come out as 0 for the first player and 1000 for the second.
			p.playerPrice = i * 1000;
			p.selectButton = B.Button("Select", p.transform, () => ps.selectPlayer(n)).gameObject;
			p.selectedText = B.Text("Selected", p.transform, "Selected").gameObject;
			p.buyObj = B.Button("Buy", p.transform, () => ps.purchasePlayer(n)).gameObject;
			// The price texts are collected during the loop and then handed to the two separate
			// fields below.
			prices[i] = B.Text("Price", p.buyObj.transform);
			p.player3D = B.Object(p.playerName + " Model", p.transform, false);
			ps.players[i] = p;
		}
		ps.p1PriceText = prices[0];
		ps.p2PriceText = prices[1];
		ps.previosPlayerBtn = B.Button("Previous Player", pp, ps.previosPlayerOnClick);
		ps.nextPlayerBtn = B.Button("Next Player", pp, ps.nextPlayerOnClick);
		B.Button("Next", pp, mc.nextFromPlayerSelection);
		B.Button("Back", pp, mc.backFomPlayerSelection);

		// The player selector and the menu share one gun panel object.
		ps.gunParent = mc.gunParent = B.Panel("Gun Selection", menu, false);
		B.Object("Gun Model", mc.gunParent.transform).AddComponent<GunRotationcontroller>();
		B.Button("Play", mc.gunParent.transform, mc.nextFromGunSelection);
		B.Button("Back", mc.gunParent.transform, mc.backeFromGunSelection);
		mc.grenadeParent = B.Panel("Grenade Selection", menu, false);

		// MainMenuController's other screens: 0 exit, 2 missions, 3 gun store, 4 loading, 5 more games.
		mc.exitPanel = B.Panel("Exit Screen", c, false);
		B.Text("Question", mc.exitPanel.transform, "Do you want to quit?");
		B.Button("Yes", mc.exitPanel.transform, mc.GameQuit);
		B.Button("No", mc.exitPanel.transform, mc.backFromExit);

		MissionSelection ms = B.Panel("Missions Screen", c, false).AddComponent<MissionSelection>();
		ms.missions = new List<MissionDetail>();
		// The six mission tiles are placed at x -375 + 150 × i: -225, -75, 75, 225, 375 and 525.
		for (int i = 1; i <= 6; i++)
		{
			Button tile = B.Button("Mission " + i, ms.transform);
			tile.transform.localPosition = new Vector3(-375 + 150 * i, 0, 0);
			MissionDetail d = tile.gameObject.AddComponent<MissionDetail>();
			tile.onClick.AddListener(d.OpenMission);
			d.no = i;
			d.title = "Mission " + i;
			d.titleText = B.Text("Title", tile.transform);
			d.iconImage = tile.image;
			d.lockSprite = B.Sprite("locked");
			d.unlockSprite = B.Sprite("open");
			d.bgSprite = B.Sprite("mission " + i);
			d.missionSelection = ms;
			ms.missions.Add(d);
		}
		var popup = new MissionSelection.MissionPopUp();
		popup.PopUp = B.Panel("Mission Popup", ms.transform, false);
		popup.titleText = B.Text("Title", popup.PopUp.transform);
		popup.bgImage = B.Image("Background", popup.PopUp.transform, "mission");
		// Loading is built before the popup's Play button because that button's second listener
		// calls loading.Level("Game_Play") after MissionSelection.OnPlayButtonClick.
		SelnoRel.Loading loading = B.Panel("Loading", c, false).AddComponent<SelnoRel.Loading>();
		loading.loadingText = B.Text("Progress", loading.transform, "0 %");
		loading.loadingBar = B.Image("Bar", loading.transform, "bar");
		B.Image("Spinner", loading.transform, "spinner").gameObject.AddComponent<Rotator>().rotate = new Vector3(0, 0, -180);
		Button playMission = B.Button("Play", popup.PopUp.transform, ms.OnPlayButtonClick);
		playMission.onClick.AddListener(() => loading.Level("Game_Play"));
		popup.playButton = playMission.gameObject;
		// The lambda closes the popup that it captured.
		B.Button("Close", popup.PopUp.transform, () => popup.PopUp.SetActive(false));
		ms.missionPopUp = popup;
		B.Button("Back", ms.transform, mm.OnBackButtonClick);
		B.Button("Home", ms.transform, mm.OnMenuButtonClick);

		GameObject store = B.Panel("Gun Store Screen", c, false);
		Transform st = store.transform;
		var weapons = new List<WeaponDetail>();
		Transform startPos = B.Object("Start Pos", st, new Vector3(800, 0, 0)).transform;
		// Each row gives price, gold price, damage, fire rate, accuracy, ammo, zoom and range. The
		// row's position also picks its name, so the first row is the AK47: free, set as default,
		// with 45 damage.
		foreach (int[] w in new[] { new[] { 0, 0, 45, 60, 55, 30, 20, 50 }, new[] { 1500, 15, 35, 85, 60, 30, 10, 35 },
			new[] { 3000, 30, 50, 70, 70, 30, 25, 60 }, new[] { 6000, 60, 95, 15, 95, 10, 90, 100 }, new[] { 9000, 90, 100, 10, 40, 5, 30, 80 } })
		{
			// weapons.Count is the number of cards made so far, so it indexes the name matching
			// the current row.
			string name = new[] { "AK47", "MP5", "M4", "Sniper", "RPG" }[weapons.Count];
			WeaponDetail d = B.Panel(name + " Card", st).AddComponent<WeaponDetail>();
			// Every card starts at the start position, x 800. That is outside CardMask's ±400
			// window, so a card's contents stay hidden until the card is moved nearer the centre.
			d.transform.localPosition = startPos.localPosition;
			d.name = name;
			d.isDefault = weapons.Count == 0;
			d.price = w[0]; d.goldPrice = w[1];
			d.damage = w[2]; d.fireRate = w[3]; d.accuracy = w[4]; d.ammo = w[5]; d.zoom = w[6]; d.range = w[7];
			d.nameText = B.Text("Name", d.transform);
			d.priceText = B.Text("Price", d.transform);
			d.damageFiller = B.Image("Damage", d.transform, "bar");
			d.fireRateFiller = B.Image("Fire Rate", d.transform, "bar");
			d.accuracyFiller = B.Image("Accuracy", d.transform, "bar");
			d.ammoFiller = B.Image("Ammo", d.transform, "bar");
			d.zoomFiller = B.Image("Zoom", d.transform, "bar");
			d.rangeFiller = B.Image("Range", d.transform, "bar");
			weapons.Add(d);
		}
		MenuPlayer player = B.Add<MenuPlayer>("Menu Player", st);
		player.gameObject.AddComponent<Animator>();
		IKHandler ik = player.gameObject.AddComponent<IKHandler>();
		ik.IsIKActive = true;
		// The IK head target is the menu camera, and the hand target is a point on the model.
		ik.headTarget = cam.transform;
		ik.handTarget = B.Object("Gun Hold", player.transform, new Vector3(0.3f, 1.2f, 0.4f)).transform;
		DragHandler drag = B.Panel("Drag Area", st).AddComponent<DragHandler>();
		drag.rotateObject = player.gameObject;
		drag.speed = 10;
		player.playerGuns = new List<GameObject>();
		// Seven gun objects, inactive, are placed under the menu player in this order.
		foreach (string gun in new[] { "Knife", "Pistol", "AK47", "MP5", "M4", "Sniper", "RPG" })
			player.playerGuns.Add(B.Object(gun, player.transform, false));
		store.AddComponent<CardMask>();
		WeaponsStore ws = store.AddComponent<WeaponsStore>();
		ws.weapons = weapons;
		ws.menuPlayer = player;
		ws.startPos = startPos;
		// The three slots are at x 800, 0 and -800. Only the main slot at 0 falls inside
		// CardMask's visible range.
		ws.mainPos = B.Object("Main Pos", st).transform;
		ws.endPos = B.Object("End Pos", st, new Vector3(-800, 0, 0)).transform;
		B.Button("Previous", st, ws.OnPrevButtonClick);
		B.Button("Next", st, ws.OnNextButtonClick);
		ws.buyButton = B.Button("Buy", st, ws.OnBuyButtonClick).gameObject;
		B.Button("Select", st, ws.OnSelectButtonClick);
		B.Button("Play", st, ws.PlayButton);
		B.Button("Back", st, mm.OnBackButtonClick);
		ws.notEnoughPanel = B.Panel("Not Enough", st, false);
		B.Text("Message", ws.notEnoughPanel.transform, "Not enough cash or gold");
		B.Button("OK", ws.notEnoughPanel.transform, () => ws.notEnoughPanel.SetActive(false));

		// loadingScreen is assigned here so the screens list below can read it.
		mc.loadingScreen = loading.gameObject;
		mc.moreGamesObj = B.Panel("More Games Screen", c, false);
		B.Button("Google Play", mc.moreGamesObj.transform, mm.GooglePlayGames);
		B.Button("Back", mc.moreGamesObj.transform, mc.backFromMoreGames);
		mm.screens = new List<GameObject> { mc.exitPanel, menu.gameObject, ms.gameObject, store, mc.loadingScreen, mc.moreGamesObj };

		mc.settingsObj = B.Panel("Settings Screen", c, false);
		Transform set = mc.settingsObj.transform;
		mc.soundsOn = B.Sprite("sound on");
		mc.soundsOff = B.Sprite("sound off");
		mc.soundsImg = B.Button("Sound", set, mc.soundsBtnOnClick).image;
		// Sensitivity starts at 0.5, and sound and music start at 1. All three listeners discard
		// the value passed in.
		mc.sensitivitySlider = B.Slider("Sensitivity", set, 0, 1, 0.5f);
		mc.sensitivitySlider.onValueChanged.AddListener(v => mc.OnSensitivityValueChanged());
		mm.soundSlider = B.Slider("Sound Volume", set, 0, 1, 1);
		mm.soundSlider.onValueChanged.AddListener(v => mm.OnSoundVolumeChange());
		mm.musicSlider = B.Slider("Music Volume", set, 0, 1, 1);
		mm.musicSlider.onValueChanged.AddListener(v => mm.OnMusicVolumeChange());
		canvas.AddComponent<Consent>().privayPolicyButton = B.Button("Privacy Policy", set);
		B.Button("Consent", set, mc.ChangeConsent);
		// The ads package's test buttons, one per AdsTestManager method, opened from settings.
		AdsTestManager adsTest = B.Panel("Ads Test Panel", set, false).AddComponent<AdsTestManager>();
		// The button toggles the test panel open and closed.
		B.Button("Ads Test", set, () => adsTest.gameObject.SetActive(!adsTest.gameObject.activeSelf));
		// Each button is labelled with the delegate's method name, so the labels follow the
		// AdsTestManager methods they call.
		foreach (UnityAction a in new UnityAction[] { adsTest.ShowBanner, adsTest.ShowAdmobInterstitial,
			adsTest.ShowAdmobRewardBasedVideo, adsTest.ShowUnitySkippable, adsTest.ShowUnityRewardedVideo, adsTest.EveryLoadingScreen,
			adsTest.GamePausePanel, adsTest.GameFailPanel, adsTest.GameCompletePanel, adsTest.MoreGameExitPanel, adsTest.ExitGamePanel,
			adsTest.ReplayButton, adsTest.HomeButton, adsTest.SettingsGamePanel, adsTest.ShowChartBoost_Interstitial,
			adsTest.ShowChartBoost_RewardedVideo, adsTest.ShowRateUsPopUp, adsTest.ShowRemoveAdsPopUp, adsTest.ShowRateUsDialog, adsTest.ShowRemoveAdsDialog })
			B.Button(a.Method.Name, adsTest.transform, a);
		B.Button("PurchaseProduct", adsTest.transform, () => adsTest.PurchaseProduct(Globals.removeAds));
		B.Button("GetLocalizedPrice", adsTest.transform, () => adsTest.GetLocalizedPrice(Globals.removeAds));
		B.Button("Back", set, mc.backFromSetting);

		mc.storeParent = B.Panel("Store", c, false);
		Transform shop = mc.storeParent.transform;
		// The three cash packs pass indexes 1, 2 and 3 to inAppBtnOnclick.
		B.Button("4000 Cash", shop, () => mc.inAppBtnOnclick(1));
		B.Button("10000 Cash", shop, () => mc.inAppBtnOnclick(2));
		B.Button("20000 Cash", shop, () => mc.inAppBtnOnclick(3));
		mc.removeAds = B.Button("Remove Ads", shop, mc.RemoveAdsOnClick);
		B.Button("Back", shop, mc.backFromStore);
		// These are the panels listed to be hidden while the store is shown.
		mc.ObjsToHideOnStore = new[] { mc.mainMenuParent, mc.levelSelectionParent, mc.playerParent, mc.gunParent, mc.settingsObj };

		DailyBonusUiController bonus = B.Panel("Daily Bonus", c, false).AddComponent<DailyBonusUiController>();
		// CheckDailyBonuns and MenuController share the same bonus panel. CheckDailyBonuns and
		// DailyBonusUiController share the same main menu object as MenuParent.
		daily.DailyBonus = mc.dailyBonusParent = bonus.gameObject;
		daily.MenuParent = bonus.MenuParent = mc.mainMenuParent;
		bonus.RewardImages = new List<Button>();
		// The seven amounts, the seven collect handlers and the loop count of 7 line up by day, so
		// Day 1 pays 100 and Day 7 pays 500.
		bonus.RewardAmount = new List<int> { 100, 150, 200, 250, 300, 400, 500 };
		var collect = new UnityAction[] { bonus.RewardCollected_Day1, bonus.RewardCollected_Day2, bonus.RewardCollected_Day3,
			bonus.RewardCollected_Day4, bonus.RewardCollected_Day5, bonus.RewardCollected_Day6, bonus.RewardCollected_Day7 };
		for (int i = 0; i < 7; i++)
		{
			Button day = B.Button("Day " + (i + 1), bonus.transform, collect[i]);
			B.Image("Collected", day.transform, "tick", false);
			B.Text("Amount", day.transform);
			bonus.RewardImages.Add(day);
		}
		B.Button("Close", bonus.transform, bonus.ClosePress);
		// The coins effect template is kept under the inactive Prefabs holder.
		bonus.CoinsEffect = B.Add<ParticleSystem>("Coins Effect", prefabs).gameObject;
		bonus.CoinSound = B.Clip("coins");

		mc.achievementsScreen = B.Panel("Achievements Screen", c, false);
		// LeaderBoardManager.Instance is looked up only when the button is clicked.
		B.Button("Play Games", mc.achievementsScreen.transform, () => LeaderBoardManager.Instance.ShowAchievementsUI());
		B.Button("Close", mc.achievementsScreen.transform, () => mc.achievementsScreen.SetActive(false));
		mc.statScreen = B.Panel("Statistics Screen", c, false);
		B.Button("Reset", mc.statScreen.transform, mc.ResetGameData);
		B.Button("Close", mc.statScreen.transform, () => mc.statScreen.SetActive(false));

		mc.welcomeMsgObj = B.Panel("Welcome", c, false);
		B.Text("Message", mc.welcomeMsgObj.transform, "Welcome, soldier! Take 200 cash to start.");
		B.Button("Collect", mc.welcomeMsgObj.transform, mc.takeStartCashOnClick);
		mc.currencyToAdObj = B.Text("Cash Reward", c).gameObject;
		mc.currencyToAdObj.SetActive(false);
		mc.spendCurrenyParticles = B.Add<ParticleSystem>("Cash Particles", c);
		mc.spendCurrenyParticles.gameObject.AddComponent<AudioSource>().clip = B.Clip("coins");
		// The menu and the player selector share one warning panel for missing cash.
		mc.noCashEffect = ps.LessCashEffect = B.Panel("No Cash", c, false);
		mc.noCashEffect.AddComponent<WarningAnimationController>();
		B.Text("Message", mc.noCashEffect.transform, "Not enough cash");
		mc.noCashPanel = B.Panel("No Cash Panel", c, false);

		// Activating the canvas here is what runs the Awake and OnEnable of every component added
		// above, after all their fields are set.
		canvas.SetActive(true);
	}
}

// The gun store's mask: only the card near the centre is seen; the others wait off screen.
public class CardMask : MonoBehaviour
{
	/// <summary>
	/// The check runs in LateUpdate, after the frame's Update calls have moved the cards. Only
	/// direct children with a WeaponDetail are affected. The card's own children are switched, not
	/// the card, so the card itself stays active. For example, a card at x 399 shows its contents
	/// and one at 800 hides them.
	/// </summary>
	void LateUpdate()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform card = transform.GetChild(i);
			if (card.GetComponent<WeaponDetail>())
				for (int j = 0; j < card.childCount; j++)
					card.GetChild(j).gameObject.SetActive(Mathf.Abs(card.localPosition.x) < 400);
		}
	}
}
