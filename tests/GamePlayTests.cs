// The Game_Play scene played through its buttons, as the example plays it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests
{
	/// <summary>
	/// The level is set in prepare, before Game_Play is built. prepare can add prefs or server
	/// files to that.
	/// </summary>
	static void Play(int level, Action prepare = null)
	{
		Game.Start("Game_Play", () =>
		{
			Globals.currentLevelNumber = level;
			if (prepare != null)
				prepare();
		});
	}

	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Assert.Equal("", Commands.Run(line));
	}

	// Up the ladder, the flight, the jump, the parachute half a second after the free fall, landing.
	static void Dive(params string[] steer)
	{
		// wait 18 covers the ladder and flight until Start and Jump show, as
		// SkyDiveLandsOnTheTarget checks after 3 s plus 15 s. The parachute opens 1.6 s after the
		// jump.
		Run("wait 18", "click Start", "click Jump", "wait 1.6", "click Parachute");
		// Steering lines such as "axis Vertical 1" run after the parachute opens.
		Run(steer);
		// Up to 900 frames are advanced until either outcome shows, and then one more frame.
		for (int i = 0; i < 900 && !Shown("Game UI") && !Shown("Dive Failed"); i++)
			Engine.Frame();
		Engine.Frame();
	}

	/// <summary>
	/// Shown is false for an inactive object. Get passes false, which is how inactive objects such
	/// as Lake 1 are still read.
	/// </summary>
	static bool Shown(string name) { return Commands.Find(name) != null; }
	static GameObject Get(string name) { return Commands.Find(name, false); }
	static string TextOf(string name) { return Commands.Find(name).GetComponent<Text>().text; }
	static Health HealthOf(string name) { return Get(name).GetComponent<Health>(); }

	// The player puts his fist at the point, y above its height, and steps back to the start point.
	static void Punch(float x, float z, int times = 2, float y = 0)
	{
		// off is the fist's offset from the player's root in its current pose. Moving the root to
		// (x - off.x, y, z - off.z) puts the fist at x and z. With the fist 0.5 ahead in x,
		// Punch(-6, 115) moves the player to -6.5.
		Transform p = Commands.Find("Commando").transform;
		Vector3 off = p.Find("Fist").position - p.position;
		for (int i = 0; i < times; i++)
			Run(FormattableString.Invariant($"move Commando {x - off.x} {y} {z - off.z}"), "wait 0.1", "move Commando 0 0 105");
	}

	[Fact]
	public void SkyDiveLandsOnTheTargetAndHandsOverToTheSoldier()
	{
		Play(1);
		// A helicopter turned a little: the player still gets to its holding point.
		Get("Helicopter").transform.rotation = Quaternion.Euler(0, 10, 0);
		Assert.False(Shown("Game UI"));
		Run("wait 3");
		Assert.Equal(SkyDiver.SkyDiver.States.Land, Get("Sky Diver").GetComponent<SkyDiver.SkyDiver>().currentState);
		Run("wait 15");
		Assert.True(Shown("Level Start") && Shown("Start") && Shown("Jump"));
		Run("click Start", "click Jump", "wait 1.6");
		Assert.True(Get("Sky Diver").transform.position.y < 24);
		Run("click Pause");
		// While paused, time is frozen and the diver's position does not change over a one-second
		// wait.
		Assert.Equal(0, Time.timeScale);
		Vector3 at = Get("Sky Diver").transform.position;
		Run("wait 1");
		Assert.Equal(at, Get("Sky Diver").transform.position);
		Run("click Resume");
		Assert.Equal(1, Time.timeScale);
		Run("click Parachute", "wait 1");
		Assert.True(Get("Parachute").activeInHierarchy);
		// The door swing has ended: it no longer turns the door back each frame.
		Transform door = Get("Door").transform;
		door.localEulerAngles = Vector3.zero;
		Run("wait 0.1");
		Assert.Equal(Vector3.zero, door.localEulerAngles);
		Run("wait 14");
		// 14 s after the parachute, the diver walks with its NavMeshAgent. 5 s later the soldier
		// has taken over and the sky-dive objects are gone.
		Assert.True(Shown("Sky Diver") && Get("Sky Diver").GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
		Run("wait 5");
		Assert.False(Shown("Sky Diver") || Shown("Sky Dive UI"));
		Assert.True(Shown("Game UI") && Shown("Commando"));
	}

	[Fact]
	public void FreeFallToTheGroundFails()
	{
		Play(1);
		Run("wait 18");
		// Closing the door while it still opens: one swing, a quarter shut after 5 of its 20 s.
		Get("Helicopter").GetComponent<SkyDiver.SkyDiverHelicopter>().OpenDoor(false);
		Run("wait 5");
		// A quarter of the swing back, over 5 of its 20 s, leaves the door between 60 and 75
		// degrees.
		Assert.InRange(Get("Door").transform.localEulerAngles.y, 60, 75);
		// Without a parachute, six seconds of free fall must end in Dive Failed with time stopped;
		// Restart resumes time.
		Run("click Start", "click Jump", "wait 6");
		Assert.True(Shown("Dive Failed"));
		Assert.Equal(0, Time.timeScale);
		Run("click Restart");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("Sky Diver") && !Shown("Dive Failed"));
	}

	[Fact]
	public void GlidingIntoTheSeaFailsAndLandingShortHandsOverAtOnce()
	{
		Play(1);
		// Steering forward glides into the sea and fails. Steering back lands short of z 75 and
		// hands over without a failure.
		Dive("axis Vertical 1");
		Assert.True(Shown("Dive Failed"));
		Play(1);
		Dive("axis Vertical -1");
		Assert.True(Get("Sky Diver").transform.position.z < 75);
		Assert.True(Shown("Game UI") && !Shown("Dive Failed"));
	}

	[Fact]
	public void LevelStartPlacesThePlayerAndSetsObjectivesSkyAndWater()
	{
		// SelectedPlayerIndex 1 spawns the Ranger in place of the Commando, at the landing point
		// turned to 90 degrees.
		Play(4, () => PlayerPrefs.SetInt("SelectedPlayerIndex", 1));
		Dive();
		Transform ranger = Commands.Find("Ranger").transform;
		Assert.Null(Commands.Find("Commando"));
		Assert.Equal(new Vector3(0, 0, 105), ranger.position);
		Assert.Equal(90, ranger.eulerAngles.y, 3);
		Assert.Equal("剩余: 2", TextOf("Left"));
		Assert.True(Shown("Timer") && Shown("Lake 1") && Shown("Lake 2") && Shown("Sea") && Shown("Desert Set 1") && !Shown("Desert Set 2"));
		Assert.Equal("Skybox/Day", RenderSettings.skybox.name);
		// Level 2 uses the night sky with the moon on and the sun off; level 1 leaves Lake 1
		// inactive.
		Play(2);
		Assert.Equal("Skybox/Night", RenderSettings.skybox.name);
		Assert.True(Get("Moon").activeSelf && !Get("Sun").activeSelf);
		Play(1);
		Assert.False(Get("Lake 1").activeSelf);
	}

	[Fact]
	public void KillingEveryEnemyCompletesTheLevel()
	{
		Play(1, () => PlayerPrefs.SetInt("Dollars", 100));
		Dive();
		Punch(-6, 115);
		Assert.Equal("击杀: 1", TextOf("Killed"));
		Assert.Equal("剩余: 2", TextOf("Left"));
		Punch(6, 115);
		// Enemy 3 is inactive after the second kill and appears 1.5 s later.
		Assert.False(Get("Enemy 3").activeInHierarchy);
		Run("wait 1.5");
		Assert.True(Shown("Enemy 3"));
		Punch(0, 118);
		Assert.Equal("剩余: 0", TextOf("Left"));
		Run("wait 2.1");
		// 2.1 s after the last kill, the level completes with three stars and the remove-ads
		// popup.
		Assert.True(Shown("Mission Complete") && Shown("Star 3") && Shown("RemoveAdsPopUp"));
		Assert.Equal("Level 1 cleared", TextOf("Details"));
		// The 100 stored before the start plus 60 is 160.
		Assert.Equal(100 + 3 * 10 * 2, PlayerPrefs.GetInt("Dollars"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsCleared"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TheAircraftDropsTheFirstWaveAndKillsBringTheNext()
	{
		Play(2);
		Dive();
		// No enemies are dropped at landing. 5 s later there are two, using two wave points, with
		// x at one of four set positions.
		Assert.DoesNotContain(Commands.All(true), g => g.name == "Enemy(Clone)");
		Run("wait 5");
		GameObject[] dropped = Commands.All(true).Where(g => g.name == "Enemy(Clone)").ToArray();
		Assert.Equal(2, dropped.Length);
		Assert.Equal(2, Get("Waves Manager").GetComponentsInChildren<SelnoRel.WavesPoint>().Count(p => p.isUsed));
		Assert.Contains(dropped[0].transform.position.x, new[] { -9f, -3f, 3f, 9f });
		foreach (GameObject e in dropped)
			Punch(e.transform.position.x, e.transform.position.z);
		Run("wait 0.5");
		// Half a second after both kills one new enemy is alive, and a second later two are.
		Assert.Single(Commands.All(true), g => g.name == "Enemy(Clone)" && g.GetComponent<Health>().alive);
		Run("wait 1");
		Assert.Equal(2, Commands.All(true).Count(g => g.name == "Enemy(Clone)" && g.GetComponent<Health>().alive));
	}

	[Fact]
	public void StandingAtABombDefusesItAndLeavingResetsIt()
	{
		Play(3);
		Dive();
		Assert.Equal("剩余: 2", TextOf("Left"));
		Assert.Equal(0, PlayerPrefs.GetInt("StatisticBombsDefused"));
		Run("move Commando -10 0 115", "wait 4.5");
		// After 4.5 s at Bomb 1 its counter reads 6. Stepping away resets it to "Defuse", and a
		// full 10.1 s there defuses it.
		Assert.Equal("6", Commands.Find("Bomb 1").GetComponentInChildren<Text>().text);
		Run("move Commando 0 0 105");
		Assert.Equal("Defuse", Commands.Find("Bomb 1").GetComponentInChildren<Text>().text);
		Run("move Commando -10 0 115", "wait 10.1");
		Assert.Equal("Defused", Commands.Find("Bomb 1").GetComponentInChildren<Text>().text);
		Assert.Equal("拆除: 1", TextOf("Defused"));
		// Bomb 2 sits at (10, 0, 115); defusing both completes the level and stores a count of 2.
		Run("move Commando 10 0 115", "wait 10.1");
		Run("wait 2");
		Assert.True(Shown("Mission Complete"));
		Assert.Equal(2, PlayerPrefs.GetInt("StatisticBombsDefused"));
	}

	[Fact]
	public void ABombLeftAloneExplodes()
	{
		Play(3);
		Dive();
		// The defuse starts too late: the bomb explodes mid-defuse and is not counted defused.
		Run("move Commando 10 0 110", "wait 111", "move Commando 10 0 115", "wait 10");
		Transform bomb = Get("Bomb 2").transform;
		Assert.True(bomb.Find("Explosion").gameObject.activeSelf && !bomb.Find("C4").gameObject.activeSelf);
		Assert.False(HealthOf("Commando").alive);
		Assert.Equal(0, PlayerPrefs.GetInt("StatisticBombsDefused"));
		Run("wait 2");
		Assert.True(Shown("Mission Failed"));
	}

	[Fact]
	public void ATimedLevelFailsOnceAtZero()
	{
		Play(4);
		Dive();
		// The timer starts at 60 and reads 29 after 30.1 s.
		Assert.Equal("剩余时间 :60", TextOf("Time Left"));
		Run("wait 30.1");
		Assert.Equal("剩余时间 :29", TextOf("Time Left"));
		string log = Game.Log(() => Run("wait 33"));
		Assert.True(Shown("Mission Failed") && !Shown("HUD"));
		Assert.Equal("时间到了，你需要在每一个动作上都快而敏捷，以节省时间", TextOf("Details"));
		// Reaching zero must fail the level and hide the HUD, with exactly one interstitial in the
		// log.
		Assert.Single(log.Split('\n'), l => l.Contains("interstitial shown"));
	}

	[Fact]
	public void PauseFreezesAndNextCyclesTheLevels()
	{
		Play(5);
		Dive();
		Run("click Pause");
		Assert.True(Shown("Pause Panel"));
		Assert.Equal(0, Time.timeScale);
		// A sensitivity change made while paused is stored in PlayerPrefs.
		Run("set Sensitivity 0.8");
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("Sensitivity"), 3);
		Run("click Resume");
		Assert.Equal(1, Time.timeScale);
		Punch(-6, 115);
		Punch(6, 115);
		Run("wait 2.1", "click Next");
		// Completing level 5 and pressing Next goes to level 1, with time running and a new dive.
		Assert.Equal(1, Globals.currentLevelNumber);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("Sky Diver"));
		Dive();
		Run("click Pause", "click Restart");
		Assert.True(Shown("Sky Diver") && Time.timeScale == 1);
		Dive();
		Run("click Pause", "click Home");
		Assert.Equal("Main_Menu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void AirRaidsHurtAndTheTurretTakesOverControl()
	{
		Play(5);
		Dive();
		Assert.True(Shown("Air Strike"));
		Run("wait 3");
		Assert.False(Shown("Air Strike"));
		// The air strike shows, is gone after 3 s, and has hurt the player.
		Assert.True(HealthOf("Commando").health < 100);
		Run("move Commando 0 0 95");
		// At (0, 0, 95) the anti-aircraft button appears. Using it swaps the soldier's controls
		// and body for the turret's, and exiting swaps them back.
		Assert.True(Shown("Use Anti-Aircraft"));
		Run("click Use Anti-Aircraft");
		Assert.True(Shown("Turret Controls") && Shown("Turret Camera") && !Shown("Soldier Controls") && !Shown("Commando"));
		Run("click Exit Turret");
		Assert.True(Shown("Soldier Controls") && Shown("Commando") && !Shown("Turret Camera"));
		// With no aircraft in the scene the raid looks for one every 5 s, and comes once there is one.
		Play(5);
		Get("Level 5").GetComponent<LevelHandler>().airCraftController = null;
		Get("Aircraft").SetActive(false);
		Dive();
		// The wait of 6 s spans one 5 s look while the aircraft is still off; the raid follows
		// within 14 s of turning it on.
		Run("wait 6");
		Get("Aircraft").SetActive(true);
		Run("wait 14");
		Assert.True(HealthOf("Commando").health < 100);
	}

	[Fact]
	public void TheCarFadesInAndOutAndExplodesOnce()
	{
		Play(1);
		Dive();
		// The far clip is stored so it can be checked as restored after leaving the car.
		float far = GameController.Instance.cam.farClipPlane;
		Run("click Drive Car", "wait 1");
		Assert.False(Shown("Player HUD"));
		// 1 s into entering, the fade is past 0.4 and the player HUD is gone. By 2.1 s the car HUD
		// shows and the player sits at the driver seat.
		Assert.True(Get("Fade").GetComponent<Image>().color.a > 0.4f);
		Run("wait 1.1");
		Assert.True(Shown("Car HUD"));
		Assert.Equal(Get("Driver Seat").transform.position, Get("Commando").transform.position);
		Assert.Equal("Car Camera", Camera.main.name);
		Run("click Exit Car", "wait 2.1");
		Assert.True(Shown("Player HUD") && !Shown("Car HUD"));
		Run("wait 2.1");
		Assert.Equal(0, Get("Fade").GetComponent<Image>().color.a);
		Assert.Equal(far, GameController.Instance.cam.farClipPlane);
		Assert.Equal("MainCamera", GameController.Instance.cam.tag);
		Assert.True(Shown("Drive Car"));
		Get("Car").GetComponent<CarHealth>().Takedamage(120);
		Run("wait 1");
		Assert.True(Shown("Flames") && Shown("Burnt") && !Shown("Paint"));
		// Exactly one explosion clone must exist after the car burns.
		Assert.Single(Commands.All(true), g => g.name == "Explosion(Clone)");
	}

	[Fact]
	public void TheSniperOfferWithoutAVideoShowsTheNoCashEffect()
	{
		Play(1);
		Dive();
		Run("click Sniper");
		Assert.Equal("Take Sniper", TextOf("Heading"));
		Assert.Equal("Watch Video", Commands.Find("Yes").GetComponentInChildren<Text>().text);
		Run("click Yes");
		// Without a video, Yes shows No Video in place of the popup, for less than 2.1 s; No just
		// closes the popup.
		Assert.True(Shown("No Video") && !Shown("Popup"));
		Run("wait 2.1");
		Assert.False(Shown("No Video"));
		Run("click Sniper");
		Run("click No");
		Assert.False(Shown("Popup"));
	}

	[Fact]
	public void TheSniperOfferWithAVideoShowsTheGunButtons()
	{
		Play(1, () =>
		{
			string folder = Path.Combine(Game.Data, "server", Managers.AccountKey);
			Directory.CreateDirectory(folder);
			// Only a Unity key and interval are served, which is enough to make a rewarded video
			// available.
			File.WriteAllText(Path.Combine(folder, "ads.json"), "{\"UserApp\":{\"UnityAddKey\":\"1234567\",\"TimeInterval\":48}}");
			Environment.SetEnvironmentVariable("ADMEDIATION_BASE_URL", new Uri(Path.Combine(Game.Data, "server")).AbsoluteUri);
		});
		Dive();
		Assert.False(Shown("Reload"));
		Run("click Sniper", "click No");
		string log = Game.Log(() => Run("click Sniper", "click Yes"));
		Assert.True(Shown("Reload") && Shown("Aim") && !Shown("Popup"));
		// The video is shown once, and the sniper's Reload and Aim buttons appear.
		Assert.Single(log.Split('\n'), l => l.Contains("showing rewardedVideo"));
	}

	[Fact]
	public void PunchesBlastsAndPickups()
	{
		Play(1);
		// A bar shown on hit only, with no circle or text: hidden until hit.
		HealthDisplay bar = Get("Enemy 2").GetComponentInChildren<HealthDisplay>(true);
		bar.healthVisiblity = HealthDisplay.HealthVisiblity.onHit;
		Dive();
		// The bar's alpha stays 0 until the first hit.
		Assert.Equal(0, bar.healthImage.color.a);
		Punch(-6, 115, 1);
		Assert.Equal(50, HealthOf("Enemy 1").health);
		// One punch takes 50 of 100, so the bar fills to 0.5.
		Assert.Equal(0.5f, HealthOf("Enemy 1").GetComponentInChildren<HealthDisplay>().healthImage.fillAmount);
		Assert.Contains(Commands.All(true), g => g.name == "Blood(Clone)");
		// On the head (multiplier 2), above the body: 100.
		Punch(6, 115, 1, 0.85f);
		Assert.False(HealthOf("Enemy 2").alive);
		Get("Car").GetComponent<CarHealth>().Takedamage(120);
		// Enemy 1 is moved next to the exploding car, and the car's explosion kills it.
		Run("move Enemy 1 12 0 102", "wait 0.5");
		Assert.False(HealthOf("Enemy 1").alive);
		Assert.Equal("剩余: 1", TextOf("Left"));
		HealthOf("Commando").Takedamage(30);
		Run("wait 0.1");
		// 30 damage leaves the health slider at 70.
		Assert.Equal(70, Commands.Find("Health").GetComponent<Slider>().value);
		Run("move Commando -8 0 95", "wait 0.1");
		// The med kit at (-8, 0, 95) restores 100 and is used up.
		Assert.Equal(100, HealthOf("Commando").health);
		Assert.False(Shown("Med Kit"));
		Get("Gun").GetComponent<WeaponInfo>().AmmoLeft = 4;
		Run("wait 0.1");
		Assert.Equal("4", TextOf("Ammo"));
		Run("move Commando -5 0 95", "press Interact");
		// The ammo box at (-5, 0, 95), taken with Interact, refills to 30 and is used up.
		Assert.Equal("30", TextOf("Ammo"));
		Assert.False(Shown("Ammo Box"));
		GameController.Instance.AddHeadShot();
		Run("wait 0.1");
		Assert.True(Shown("Headshot"));
		Run("wait 2");
		// The headshot label shows after AddHeadShot and is gone within 2 s.
		Assert.False(Shown("Headshot"));
	}

	[Fact]
	public void HudPanelsAndButtons()
	{
		// MP5Purchased gives a gun, so Next Weapon shows Reload and Aim and the fire icon.
		Play(1, () => PlayerPrefs.SetInt("MP5Purchased", 1));
		Dive();
		Run("click Inventory");
		Assert.True(Shown("Inventory Screen"));
		Run("click Back");
		Assert.False(Shown("Inventory Screen"));
		Run("click Next Weapon");
		Assert.True(Shown("Reload") && Shown("Aim"));
		Assert.Equal("fire", Commands.Find("Weapon Icon").GetComponent<Image>().sprite.name);
		Run("click Knife");
		Assert.False(Shown("Reload") || Shown("Aim"));
		Assert.Equal("knife", Commands.Find("Weapon Icon").GetComponent<Image>().sprite.name);
		RFPSUIController ui = GameController.Instance.uiController;
		ui.SetCoverButton(true);
		Run("click Left Cover", "click Right Cover");
		ui.ThirstAlert(true);
		// ThirstAlert(true) hides the Fire and Knife buttons, and HungerAlert(false) shows them
		// again.
		Assert.False(Shown("Fire") || Shown("Knife"));
		ui.HungerAlert(false);
		Assert.True(Shown("Fire") && Shown("Knife"));
		int clicks = 0;
		RFPSUIController.ButtonClick count = () => clicks++;
		// onClick is a static event, so the handler is removed before asserting, keeping later
		// runs from counting into a stale closure.
		RFPSUIController.onClick += count;
		ui.ShowButton(Build.Sprite("open door"), true);
		Run("click Action");
		RFPSUIController.onClick -= count;
		Assert.Equal(1, clicks);
		Assert.Equal("open door", Commands.Find("Action").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void AWaveComesOnTheKillThatClearsTheWavesBeforeIt()
	{
		Play(2);
		Dive();
		Run("wait 5");
		GameObject[] dropped = Commands.All(true).Where(g => g.name == "Enemy(Clone)").ToArray();
		Punch(dropped[0].transform.position.x, dropped[0].transform.position.z);
		Run("wait 1.5");
		// The first kill brings no wave: one enemy is left. Killing the second clears the first
		// wave, and a new pair is alive 1.5 s later.
		Assert.Single(Commands.All(true), g => g.name == "Enemy(Clone)" && g.GetComponent<Health>().alive);
		Punch(dropped[1].transform.position.x, dropped[1].transform.position.z);
		Run("wait 1.5");
		Assert.Equal(2, Commands.All(true).Count(g => g.name == "Enemy(Clone)" && g.GetComponent<Health>().alive));
	}
}
