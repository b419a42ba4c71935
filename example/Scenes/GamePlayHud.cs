// The Game_Play scene's HUD canvas: RFPSUIController with every panel, text and button it names,
// the pause, mission complete and failed panels, the car HUD, the fader, the popup and inventory.
using UnityEngine;
using UnityEngine.UI;
using SelnoRel;
using B = Build;

public static partial class GamePlayScene
{
	static void Hud(Transform parent, GameController gc)
	{
		GameObject canvas = B.Panel("Game UI", parent);
		Transform c = canvas.transform;
		RFPSUIController ui = canvas.AddComponent<RFPSUIController>();
		gc.uiController = ui;
		ui.inventory = new PlayerInventory.InventoryDetail();
		ui.knife = B.Sprite("knife");
		ui.fire = B.Sprite("fire");

		gc.hud = B.Panel("HUD", c);
		gc.playerHud = B.Panel("Player HUD", gc.hud.transform);
		Transform h = gc.playerHud.transform;
		gc.uiAim = gc.playerHud.AddComponent<UI_Aim>();
		gc.uiAim.cameraRig = gc.mainControllerCamera;
		B.Button("Pause", h, ui.OnPauseButtonClick);
		B.Slider("Health", h, 0, 100, 100);
		B.Text("Ammo", h);
		B.Text("Magazines", h);
		B.Image("Crosshair", h, "crosshair", false);
		Image icon = B.Image("Weapon Icon", h, "knife");
		B.Set(ui, "iconImage", icon);
		ui.totalEnemiesUI = B.Panel("Enemies", h, false);
		ui.killedEnemies = B.Text("Killed", ui.totalEnemiesUI.transform);
		ui.totalEnemies = B.Text("Left", ui.totalEnemiesUI.transform);
		ui.totalBombsUI = B.Panel("Bombs", h, false);
		ui.DefusedBombs = B.Text("Defused", ui.totalBombsUI.transform);
		ui.TotalDefusedBombs = B.Text("Left", ui.totalBombsUI.transform);
		ui.remainingTimeParent = B.Panel("Timer", h, false);
		ui.remainingDetonateTime = B.Text("Time Left", ui.remainingTimeParent.transform);

		GameObject soldier = B.Panel("Soldier Controls", h);
		Transform s = soldier.transform;
		ui.buttons = new[] { B.Button("Fire", s).gameObject, B.Button("Reload", s, null, false).gameObject, B.Button("Aim", s, null, false).gameObject };
		Button knife = B.Button("Knife", s, ui.showKnifeButtons);
		knife.onClick.AddListener(() => ui.ChangeWeaponIcon(ui.knife));
		ui.nextWeapon = B.Button("Next Weapon", s, ui.showGunButtons);
		ui.nextWeapon.onClick.AddListener(() => ui.ChangeWeaponIcon(ui.fire));
		B.Button("Inventory", s, ui.OnInventoryButtonClick);
		B.Button("Sniper", s, gc.SniperPopup);
		gc.driveCarBtn = ui.carDrive = B.Button("Drive Car", s, gc.EnterCar).gameObject;
		ui.leftCoverButton = B.Button("Left Cover", s, gc.OnNextCover, false).gameObject;
		ui.rightCoverButton = B.Button("Right Cover", s, gc.OnNextCover, false).gameObject;
		B.Set(ui, "genericButton", B.Button("Action", s, null, false));
		B.Set(ui, "hideOnThirstAlert", new System.Collections.Generic.List<GameObject> { ui.buttons[0], knife.gameObject });
		ui.mainControllerButtons = new[] { soldier };
		GameObject turret = B.Panel("Turret Controls", h, false);
		B.Button("Exit Turret", turret.transform, ui.ActivateMainController);
		ui.anitAirCraftControllerButtons = new[] { turret };
		ui.antiAirCraftButton = B.Button("Use Anti-Aircraft", h, ui.ActivateAntiAirCraftController, false);
		ui.airCraftAlertImage = B.Image("Air Strike", h, "air strike", false);
		ui.airCraftAlertImage.gameObject.AddComponent<AirStrikeAlertImage>();
		ui.headshotEffect = B.Text("Headshot", h, "HEADSHOT").gameObject;
		ui.headshotEffect.SetActive(false);
		ui.headshotEffect.AddComponent<HUDTextEffectController>();
		ui.map = B.Image("Mini Map", gc.hud.transform, "map").gameObject;
		gc.map = ui.map.AddComponent<bl_MiniMap>();
		gc.map.m_Target = gc.cam.gameObject;

		gc.carHud = B.Panel("Car HUD", c, false);
		B.Button("Exit Car", gc.carHud.transform, gc.ExitCar);

		ui.pausePanel = B.Panel("Pause Panel", c, false);
		Transform p = ui.pausePanel.transform;
		Paused paused = ui.pausePanel.AddComponent<Paused>();
		paused.sensitivitySlider = B.Slider("Sensitivity", p, 0, 1, 0.5f);
		paused.sensitivitySlider.onValueChanged.AddListener(v => paused.OnSensitivityChange());
		B.Button("Resume", p, ui.OnResumeBtnOnClick);
		B.Button("Restart", p, ui.OnResumeBtnOnClick).onClick.AddListener(gc.RestartLevel);
		B.Button("Home", p, ui.OnResumeBtnOnClick).onClick.AddListener(gc.OnHomeButton);

		ui.missionCompletePopup = B.Panel("Mission Complete", c, false);
		Transform m = ui.missionCompletePopup.transform;
		MissionCompleted done = ui.missionCompletePopup.AddComponent<MissionCompleted>();
		ui.levelCompleteText = B.Text("Details", m);
		done.cashText = B.Text("Cash", m);
		done.goldText = B.Text("Gold", m);
		done.headShotText = B.Text("Headshots", m);
		done.stars = new Image[3];
		ui.stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
			ui.stars[i] = (done.stars[i] = B.Image("Star " + (i + 1), m, "star", false)).gameObject;
		B.Button("Restart", m, done.OnRestartButtonClick).onClick.AddListener(gc.RestartLevel);
		B.Button("Home", m, done.OnHomeButtonClick).onClick.AddListener(gc.OnHomeButton);
		B.Button("Next", m, done.OnNextButtonClick).onClick.AddListener(gc.OnNextButton);

		ui.missionFailPopup = B.Panel("Mission Failed", c, false);
		Transform f = ui.missionFailPopup.transform;
		MissionFailed failed = ui.missionFailPopup.AddComponent<MissionFailed>();
		ui.levelFailText = B.Text("Details", f);
		B.Button("Restart", f, failed.OnRestartButtonClick).onClick.AddListener(gc.RestartLevel);
		B.Button("Home", f, failed.OnHomeButtonClick).onClick.AddListener(gc.OnHomeButton);

		ui.inventoryScreen = B.Panel("Inventory Screen", c, false);
		B.Text("Title", ui.inventoryScreen.transform, "Inventory");
		B.Button("Back", ui.inventoryScreen.transform, ui.HideInventory);
		canvas.AddComponent<PlayerInventory.InventorySystem>().inventoryScreen = ui.inventoryScreen;

		PopUpSystem popups = B.Panel("Popup System", c).AddComponent<PopUpSystem>();
		popups.popUp = B.Panel("Popup", popups.transform, false);
		Transform u = popups.popUp.transform;
		popups.headingText = B.Text("Heading", u);
		popups.messageText = B.Text("Message", u);
		popups.image = B.Image("Picture", u);
		popups.yesButton = B.Button("Yes", u, popups.OnYesButton);
		B.Text("Label", popups.yesButton.transform, "Yes");
		popups.noButton = B.Button("No", u, popups.OnNoButton);
		B.Text("Label", popups.noButton.transform, "No");
		gc.noCashEffect = B.Text("No Video", c, "No video available, try later").gameObject;
		gc.noCashEffect.SetActive(false);
		gc.loadingScreen = B.Panel("Loading", c, false);
		B.Text("Label", gc.loadingScreen.transform, "Loading...");

		Image fade = B.Image("Fade", c, "fade");
		fade.color = new Color(0, 0, 0, 0);
		fade.gameObject.AddComponent<FadeInController>().enabled = false;
		fade.gameObject.AddComponent<FadeOutController>().enabled = false;
		gc.FadeImg = fade.gameObject;
	}
}
