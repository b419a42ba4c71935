// The Game_Play scene: the sky dive (diver, helicopter, its UI, the ground, target, buildings and
// sea), then the level it hands over to (GameController, its players, five levels, the HUD and its
// panels, the car, the anti-aircraft gun, pickups), wired as the editor would. The game part
// starts active so GameController places the player; SkyDiver.Start switches it off until landing.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using SelnoRel;
using SkyDiver;
using B = Build;

public static partial class GamePlayScene
{
	/// <summary>
	/// Layer indices, used both as GameObject.layer values and, shifted as 1 &lt;&lt; n, for the
	/// diver's layer masks; 4 is Unity's built-in Water layer.
	/// </summary>
	const int Water = 4, Enemy = 8, PlayerLayer = 9, Ground = 10, Target = 11, HeliStairs = 12;

	/// <summary>
	/// The order matters: SkyDive creates the diver that Game and Environment both take, Game's
	/// result is stored back on the diver as gc, and Effects receives that same controller.
	/// Managers are built only while AdsManager.Instance is unset, so the manager instances already
	/// present are kept.
	/// </summary>
	public static void Build()
	{
		if (!AdsManager.Instance)
			Managers.Build();
		// The scene's baked lightmap, whose colour map DayNightManager swaps.
		LightmapSettings.lightmaps = new[] { new LightmapData() };
		SkyDiver.SkyDiver diver = SkyDive();
		diver.gc = Game(diver);
		Environment(diver);
		Effects.GamePlay(diver.gc);
	}

	/// <summary>
	/// Creates an object on the given layer with a BoxCollider of the given size; colliders are
	/// solid unless trigger is passed, and the GameObject is returned so callers can tag,
	/// deactivate or reposition it.
	/// </summary>
	static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size, int layer, bool trigger = false)
	{
		GameObject g = B.Object(name, parent, position);
		g.layer = layer;
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return g;
	}

	// The world: ground, landing target, buildings and sea; the day and night skies.
	static void Environment(SkyDiver.SkyDiver diver)
	{
		Transform world = B.Object("World").transform;
		// The ground is centred at y -0.5 with height 1, so its top is at y 0; it spans x
		// -200..200 and z -50..120 (35 ± 85).
		Box("Ground", world, new Vector3(0, -0.5f, 35), new Vector3(400, 1, 170), Ground);
		// The sea spans z 120..320 (220 ± 100), so it starts exactly where the ground ends. It
		// stays inactive and is handed to DayNightManager as Water below.
		GameObject sea = Box("Sea", world, new Vector3(0, -0.5f, 220), new Vector3(400, 1, 200), Water);
		sea.tag = "Water";
		sea.SetActive(false);
		// The landing target: a pad on layer Target with the cover spot the diver walks to.
		Box("Landing Target", world, new Vector3(0, 0, 95), new Vector3(40, 0.04f, 40), Target);
		GroundTarget target = B.Add<GroundTarget>("Ground Target", world);
		target.target = B.Object("Cover", target.transform, new Vector3(5, 0, 105)).transform;
		// The array is sized to the loop count of two, and each slot is filled with the building
		// made on that pass.
		diver.buildings = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// The first building goes to x 40 and the second to x -40, so they stand mirrored at z
			// 80 on either side of the pad.
			GameObject b = B.Object("Building " + (i + 1), world, new Vector3(i == 0 ? 40 : -40, 10, 80));
			b.transform.localScale = new Vector3(15, 20, 15);
			b.AddComponent<MeshCollider>().convex = true;
			diver.buildings[i] = b;
		}

		DayNightManager day = B.Add<DayNightManager>("Day Night Manager");
		Transform sun = B.Object("Sun", day.transform, false).transform, moon = B.Object("Moon", day.transform, false).transform;
		sun.gameObject.AddComponent<Light>();
		moon.gameObject.AddComponent<Light>();
		// Skyboxes and ambience sounds are both ordered day then night. Each sky carries the light
		// that goes with it.
		day.skyboxes = new[] { Sky("Day", 1f, sun.gameObject), Sky("Night", 0.3f, moon.gameObject) };
		day.environments = new[] { B.Object("Desert Set 1", world), B.Object("Desert Set 2", world) };
		day.Water = sea;
		day.boomBox = day.gameObject.AddComponent<AudioSource>();
		day.sounds = new[] { B.Clip("day ambience", 60), B.Clip("night ambience", 60) };
	}

	/// <summary>
	/// Builds one sky entry: its material uses the shader "Skybox/" plus the name, and it has a
	/// 1024 by 1024 lightmap texture and the related light object.
	/// </summary>
	static DayNightManager.Skybox Sky(string name, float exposure, GameObject light)
	{
		var sky = new DayNightManager.Skybox();
		sky.Name = name;
		sky.skybox = new Material(Shader.Find("Skybox/" + name));
		sky.exposure = exposure;
		sky.lightMap = new Texture2D(1024, 1024) { name = name + " lightmap" };
		sky.relatedStuff = new[] { light };
		return sky;
	}

	// The dive: the diver with its models, parachutes and camera points, the helicopter, the
	// follow camera, the fader and the dive UI.
	static SkyDiver.SkyDiver SkyDive()
	{
		GameObject d = B.Object("Sky Diver");
		SkyDiver.SkyDiver diver = d.AddComponent<SkyDiver.SkyDiver>();
		// The collider, rigidbody and agent are fetched, not added, so they must already exist
		// once SkyDiver is on the object. The 1.8 high box centred at 0.85 spans y -0.05..1.75.
		d.GetComponent<BoxCollider>().center = new Vector3(0, 0.85f, 0);
		d.GetComponent<BoxCollider>().size = new Vector3(0.6f, 1.8f, 0.6f);
		d.GetComponent<Rigidbody>().drag = 1;
		d.GetComponent<NavMeshAgent>().stoppingDistance = 0.5f;
		d.AddComponent<AudioSource>().clip = B.Clip("jump");
		diver.FemalePlayer = B.Object("Female Model", d.transform);
		diver.FemalePlayerAvatar = new Avatar { name = "Female" };
		diver.FemalePlayerParashute = B.Object("Parachute", diver.FemalePlayer.transform, false).transform;
		diver.MalePlayer = B.Object("Male Model", d.transform);
		diver.MalePlayerAvatar = new Avatar { name = "Male" };
		diver.MalePlayerParaShute = B.Object("Parachute", diver.MalePlayer.transform, false).transform;
		diver.verticalSpeed = 4;
		// The ladder mask is 1 << 12 = 4096. The hit mask is 1 | 1024 | 2048 = 3073 (Default,
		// Ground and Target), and the target mask is 2048.
		diver.heliStairsLayer = 1 << HeliStairs;
		diver.hitLayer = 1 << 0 | 1 << Ground | 1 << Target;
		diver.targetLayer = 1 << Target;
		diver.isTargetCover = true;
		diver.flayerEffect = B.Object("Wind Effect", d.transform, false);
		diver.cameraFollowTransform = new List<Transform>();
		// Each point is named from the list's count before it is added, giving Camera Point 0 to 3
		// in the order of the offsets.
		foreach (var p in new[] { new Vector3(0, 3, -6), new Vector3(0, 6, -10), new Vector3(0, 2, -4), new Vector3(2, 2, -3) })
			diver.cameraFollowTransform.Add(B.Object("Camera Point " + diver.cameraFollowTransform.Count, d.transform, p).transform);
		// These lists start empty rather than null.
		diver.ActiveOrDeactiveObjs = new List<GameObject>();
		diver.PostionObjects = new List<Transform>();
		diver.RotationObjects = new List<Transform>();

		Camera cam = B.Add<Camera>("Sky Dive Camera");
		// The MainCamera tag is what Camera.main looks up.
		cam.tag = "MainCamera";
		cam.gameObject.AddComponent<AutoCam>();
		cam.gameObject.AddComponent<AmplifyColorEffect>().enabled = false;

		diver.SkyDiveScene = B.Object("Sky Dive Scene");
		// The helicopter and its target sit under SkyDiveScene, so switching that object off hides
		// them together.
		SkyDiverHelicopter heli = B.Add<SkyDiverHelicopter>("Helicopter", diver.SkyDiveScene.transform);
		heli.transform.position = new Vector3(0, 0, 4);
		diver.heliAudio = heli.gameObject.AddComponent<AudioSource>();
		diver.heliAudio.clip = B.Clip("rotor", 10);
		diver.heliAudio.loop = true;
		// The rotor loop starts playing as soon as the scene is built.
		diver.heliAudio.Play();
		heli.targetPostion = B.Object("Heli Target", diver.SkyDiveScene.transform, new Vector3(0, 25, 20)).transform;
		heli.playerHoldingPoint = B.Object("Holding Point", heli.transform, new Vector3(1, 0, 4)).transform;
		// The ladder sits on the HeliStairs layer, which is the only bit in heliStairsLayer. Its
		// collider is raised 0.9, so the 2 high box spans y -0.1..1.9 in ladder space.
		heli.ladder = Box("Ladder", heli.transform, new Vector3(0, 0, 2.5f), new Vector3(1, 2, 0.2f), HeliStairs).transform;
		heli.ladder.GetComponent<BoxCollider>().center = new Vector3(0, 0.9f, 0);
		heli.wings = new List<SkyDiverHelicopter.Wings> { new SkyDiverHelicopter.Wings { wingTransform = B.Object("Rotor", heli.transform).transform, rotation = new Vector3(0, 720, 0) } };
		heli.doors = new List<SkyDiverHelicopter.Door> { new SkyDiverHelicopter.Door { name = "door", doorTransform = B.Object("Door", heli.transform).transform, openAngle = new Vector3(0, 90, 0) } };
		GameObject heliCam = B.Object("Heli Camera", heli.transform, false);
		heliCam.AddComponent<Camera>();
		heliCam.AddComponent<AmplifyColorEffect>().enabled = false;

		// The dive UI, and the fader over everything.
		GameObject canvas = B.Object("Sky Dive UI");
		canvas.AddComponent<AudioSource>();
		SkyDiverUI ui = canvas.AddComponent<SkyDiverUI>();
		Transform c = canvas.transform;
		ui.HeliMain = heli.gameObject;
		ui.HeliCamera = heliCam;
		ui.SkyDiveCamera = cam;
		B.Button("Pause", c, ui.OnPauseButtonClick);
		ui.pausePanel = B.Panel("Dive Paused", c, false);
		B.Button("Resume", ui.pausePanel.transform, ui.OnResumeBtnOnClick);
		ui.levelStartPopup = B.Panel("Level Start", c, false);
		B.Text("Message", ui.levelStartPopup.transform, "Jump, open the parachute and land on the target");
		ui.levelStartBtn = B.Button("Start", ui.levelStartPopup.transform, ui.HideLevel1StartPopup, false).gameObject;
		ui.levelFailPopup = B.Panel("Dive Failed", c, false);
		MissionFailed fail = ui.levelFailPopup.AddComponent<MissionFailed>();
		B.Text("Message", ui.levelFailPopup.transform, "Mission failed");
		// Restart and Home each get two listeners. MissionFailed's handler is added first and the
		// UI's second.
		Button restart = B.Button("Restart", ui.levelFailPopup.transform, fail.OnRestartButtonClick);
		restart.onClick.AddListener(ui.RestartLevel);
		Button home = B.Button("Home", ui.levelFailPopup.transform, fail.OnHomeButtonClick);
		home.onClick.AddListener(ui.OnHomeButton);
		ui.dangerEffectTransforms = new Transform[5];
		// Five danger points are placed at x 0, 10, 20, 30 and 40, all at z 60.
		for (int i = 0; i < 5; i++)
			ui.dangerEffectTransforms[i] = B.Object("Danger Point " + (i + 1), c, new Vector3(10 * i, 0, 60)).transform;
		ui.dangerEffect = B.Object("Danger Effect", c);
		ui.hintEffect = B.Text("Hint", c, "Steer onto the target").gameObject;
		ui.hintEffect.SetActive(false);
		ui.inputControls = new List<GameObject> { B.Image("Joystick", c, "joystick", false).gameObject, B.Image("Tilt", c, "tilt", false).gameObject, B.Image("Touch", c, "touch", false).gameObject };
		ui.gravitySlider = B.Slider("Up Down", c, 0, 1, 0);
		// The listener drops the slider value, so OnSliderValueChange gets none passed in. The
		// slider runs from 0 to 1 and starts at 0.
		ui.gravitySlider.onValueChanged.AddListener(v => ui.OnSliderValueChange());
		ui.uiElements = new SkyDiverUI.UIElements();
		ui.uiElements.updownSlider = ui.gravitySlider.gameObject;
		ui.uiElements.jumpButton = B.Button("Jump", c, ui.OnJumpButtonClick, false).gameObject;
		ui.uiElements.parachuteButton = B.Button("Parachute", c, ui.OnParachuteButtonClick, false).gameObject;

		// The fader is created with no parent and fully transparent black. Its fade colour is set
		// through the field name "fadeColor", which has to match the field on ScreenFader.
		Image fader = B.Panel("Screen Fader", null).AddComponent<Image>();
		fader.color = new Color(0, 0, 0, 0);
		fader.gameObject.AddComponent<Generic.ScreenFader>();
		B.Set(fader.GetComponent<Generic.ScreenFader>(), "fadeColor", Color.black);
		return diver;
	}
}
