// The Game_Play scene's level part: GameController with its players, camera rig and five levels
// (1 kill the enemies in waves, 2 kill the soldiers the aircraft brings, 3 defuse the bombs,
// 4 kill them in limited time, 5 under air raids), the car, the anti-aircraft gun, pickups and the HUD.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using SelnoRel;
using B = Build;

public static partial class GamePlayScene
{
	static GameController Game(SkyDiver.SkyDiver diver)
	{
		GameObject game = B.Object("Game");
		diver.ActiveOrDeactiveObjs.Add(game);
		Transform g = game.transform;
		// Prefabs: templates under an inactive holder, so copies start active.
		Transform prefabs = B.Object("Prefabs", g, false).transform;
		GameObject blood = B.Object("Blood", prefabs);
		blood.AddComponent<ParticleSystem>();
		GameObject explosion = B.Object("Explosion", prefabs);
		explosion.AddComponent<ParticleSystem>();
		explosion.AddComponent<SphereCollider>().isTrigger = true;
		explosion.GetComponent<SphereCollider>().radius = 5;
		explosion.AddComponent<ExplosionDeath>();
		// Its looped fire stops after its time.
		explosion.AddComponent<CFX_AutoStopLoopedEffect>();
		GameObject enemy = EnemyTemplate(prefabs);

		GameController gc = B.Add<GameController>("Game Controller", g);
		gc.inventoryDetail = new PlayerInventory.InventoryDetail();
		gc.levels = new List<LevelHandler>();
		gc.sky = new Material(Shader.Find("Skybox/Graded"));
		CameraRig rig = B.Add<CameraRig>("Camera Rig", g);
		gc.mainControllerCamera = rig;
		Camera cam = B.Add<Camera>("Main Camera", rig.transform);
		cam.tag = "MainCamera";
		cam.gameObject.AddComponent<AudioListener>();
		cam.gameObject.AddComponent<AmplifyColorEffect>().enabled = false;
		cam.gameObject.AddComponent<CameraHandler>();
		gc.cam = gc.divisionCamera = cam;
		gc.water = new[] { Box("Lake 1", g, new Vector3(-30, -0.4f, 60), new Vector3(20, 1, 20), Water), Box("Lake 2", g, new Vector3(30, -0.4f, 110), new Vector3(20, 1, 20), Water) };
		foreach (GameObject w in gc.water)
		{
			w.tag = "Water";
			w.SetActive(false);
		}

		Hud(g, gc);
		gc.Players = new[] { Player("Commando", g, blood, gc), Player("Ranger", g, blood, gc) };

		// Level 1: two enemies, then a third one after they fall.
		LevelHandler l1 = Level(gc, 1, new Vector3(0, 0, 105), 0);
		l1.isKillEnemies = true;
		l1.TotalEnemies = 3;
		l1.EnemyWaves = new[] { B.Object("Wave 1", l1.transform), B.Object("Wave 2", l1.transform, false) };
		l1.WavesIndex = new[] { 2, 1 };
		Spawn(enemy, l1.EnemyWaves[0].transform, "Enemy 1", new Vector3(-6, 0, 115));
		Spawn(enemy, l1.EnemyWaves[0].transform, "Enemy 2", new Vector3(6, 0, 115));
		Spawn(enemy, l1.EnemyWaves[1].transform, "Enemy 3", new Vector3(0, 0, 118));

		// Level 2: the aircraft drops the first wave, the second comes from the spawn point.
		LevelHandler l2 = Level(gc, 2, new Vector3(0, 0, 105), 0);
		l2.isKillEnemies = true;
		l2.TotalEnemies = 4;
		l2.WavesIndex = new[] { 4 };
		WavesManager waves = B.Add<WavesManager>("Waves Manager", l2.transform);
		waves.enemyPrefab = enemy;
		waves.wavesEnemy = new List<int> { 2, 2 };
		waves.enemies = new List<GameObject>();
		waves.spwanPoint = B.Object("Spawn Point", waves.transform, new Vector3(0, 0, 118)).transform;
		waves.wavesPoints = new List<WavesPoint>();
		for (int i = 0; i < 4; i++)
			waves.wavesPoints.Add(B.Add<WavesPoint>("Cover " + (i + 1), waves.transform));
		for (int i = 0; i < 4; i++)
			waves.wavesPoints[i].transform.position = new Vector3(-9 + 6 * i, 0, 116);
		// The aircraft's fly-in clip calls for the first wave.
		ClipEvent arrival = waves.gameObject.AddComponent<ClipEvent>();
		arrival.method = "ShowEnemyWave";
		arrival.time = 3;

		// Level 3: two bombs against the clock.
		LevelHandler l3 = Level(gc, 3, new Vector3(0, 0, 105), 0);
		l3.isDefuseBomb = true;
		l3.totalBombsToDefuse = 2;
		l3.totalTime = 120;
		l3.WavesIndex = new[] { 0 };
		Bomb(l3.transform, "Bomb 1", new Vector3(-10, 0, 115), explosion);
		Bomb(l3.transform, "Bomb 2", new Vector3(10, 0, 115), explosion);

		// Level 4: two enemies in a minute.
		LevelHandler l4 = Level(gc, 4, new Vector3(0, 0, 105), 90);
		l4.isKillEnemies = l4.isLimitedTime = true;
		l4.totalTime = 60;
		l4.TotalEnemies = 2;
		l4.WavesIndex = new[] { 2 };
		Spawn(enemy, l4.transform, "Enemy 1", new Vector3(-6, 0, 115));
		Spawn(enemy, l4.transform, "Enemy 2", new Vector3(6, 0, 115));

		// Level 5: two enemies while the aircraft raids.
		LevelHandler l5 = Level(gc, 5, new Vector3(0, 0, 105), 180);
		l5.isKillEnemies = l5.isAirCraftRaid = true;
		l5.TotalEnemies = 2;
		l5.WavesIndex = new[] { 2 };
		Spawn(enemy, l5.transform, "Enemy 1", new Vector3(-6, 0, 115));
		Spawn(enemy, l5.transform, "Enemy 2", new Vector3(6, 0, 115));

		// The anti-aircraft gun, the aircraft, the car and the pickups.
		GameObject turret = Box("Anti-Aircraft Gun", g, new Vector3(0, 0, 95), new Vector3(3, 3, 3), 0, true);
		AntiAirCraftController aa = turret.AddComponent<AntiAirCraftController>();
		turret.AddComponent<WeaponController>().enabled = false;
		aa.mainCamera = B.Add<Camera>("Turret Camera", turret.transform, false);
		aa.mainCamera.tag = "MainCamera";
		gc.antiAirCraftController = aa;
		AircraftCR aircraft = B.Add<AircraftCR>("Aircraft", g);
		aircraft.antiAirCraft = aa;
		aircraft.wavesManager = waves;
		aircraft.dropPoints = new[] { B.Object("Drop Point 1", aircraft.transform, new Vector3(-3, 0, 118)).transform, B.Object("Drop Point 2", aircraft.transform, new Vector3(3, 0, 118)).transform };
		l5.airCraftController = aircraft;

		CarHealth car = B.Add<CarHealth>("Car", g);
		car.transform.position = new Vector3(12, 0, 100);
		car.health = 100;
		car.Fire = B.Object("Flames", car.transform, false);
		car.Emission = explosion;
		car.SpawnPosition = B.Object("Engine", car.transform, new Vector3(12, 1, 101)).transform;
		car.DefaultSkin = B.Object("Paint", car.transform).transform;
		car.BurntSkin = B.Object("Burnt", car.transform, false).transform;
		gc.playerTempPos = B.Object("Driver Seat", car.transform, new Vector3(12, 1, 100)).transform;
		// The car's own camera, the main one once the soldier's camera is untagged.
		B.Add<Camera>("Car Camera", car.transform).tag = "MainCamera";

		foreach (TypeStock type in new[] { TypeStock.Bullet, TypeStock.Med })
		{
			Restocker r = Box(type == TypeStock.Bullet ? "Ammo Box" : "Med Kit", g, new Vector3(type == TypeStock.Bullet ? -5 : -8, 0.5f, 95), Vector3.one, 0, true).AddComponent<Restocker>();
			r.TypeOfRestalk = type;
			r.Restalked = B.Clip("restock");
		}
		return gc;
	}

	static LevelHandler Level(GameController gc, int n, Vector3 start, float yaw)
	{
		LevelHandler l = B.Add<LevelHandler>("Level " + n, gc.transform.parent, false);
		l.gc = gc;
		l.playerStartingPosition = B.Object("Start Point", l.transform, start).transform;
		l.startRotationAngles = new Vector3(0, yaw, 0);
		l.ObjsToHide = new GameObject[0];
		l.EnemyWaves = new GameObject[0];
		l.levelStartDetails = "Level " + n;
		l.levelCompleteDetails = "Level " + n + " cleared";
		l.levelFailDetails = "Level " + n + " failed";
		gc.levels.Add(l);
		return l;
	}

	static GameObject EnemyTemplate(Transform prefabs)
	{
		GameObject e = Box("Enemy", prefabs, Vector3.zero, new Vector3(0.6f, 1.8f, 0.6f), Enemy);
		e.GetComponent<BoxCollider>().center = new Vector3(0, 0.9f, 0);
		e.tag = "Enemy";
		e.AddComponent<Rigidbody>().isKinematic = true;
		e.AddComponent<Animator>();
		e.AddComponent<NavMeshAgent>().stoppingDistance = 0.2f;
		Health h = e.AddComponent<Health>();
		Hitmark body = e.AddComponent<Hitmark>();
		body.HealthScript = h;
		body.DamageMultiplier = 1;
		Hitmark head = Box("Head", e.transform, new Vector3(0, 1.95f, 0), new Vector3(0.3f, 0.3f, 0.3f), Enemy).AddComponent<Hitmark>();
		head.HealthScript = h;
		head.DamageMultiplier = 2;
		HealthDisplay bar = B.Add<HealthDisplay>("Health Bar", e.transform);
		bar.healthImageBG = B.Image("Background", bar.transform, "bar back", false);
		bar.healthImage = B.Image("Fill", bar.healthImageBG.transform, "bar");
		return e;
	}

	static void Spawn(GameObject prefab, Transform parent, string name, Vector3 position)
	{
		Object.Instantiate(prefab, position, Quaternion.identity, parent).name = name;
	}

	static void Bomb(Transform parent, string name, Vector3 position, GameObject explosion)
	{
		GameObject b = Box(name, parent, position, new Vector3(3, 3, 3), 0, true);
		C4Explosive c4 = b.AddComponent<C4Explosive>();
		b.AddComponent<AudioSource>().clip = B.Clip("beep", 1);
		b.AddComponent<bl_MiniMapItem>();
		c4.explodeTime = 120;
		c4.remaingTime = B.Text("Bomb Timer", b.transform, "Defuse");
		c4.Explosion = Object.Instantiate(explosion, b.transform);
		c4.Explosion.name = "Explosion";
		c4.Explosion.SetActive(false);
		c4.bombModel = B.Object("C4", b.transform);
	}

	static GameObject Player(string name, Transform parent, GameObject blood, GameController gc)
	{
		GameObject p = Box(name, parent, Vector3.zero, new Vector3(0.6f, 1.8f, 0.6f), PlayerLayer);
		p.SetActive(false);
		p.GetComponent<BoxCollider>().center = new Vector3(0, 0.9f, 0);
		p.tag = "Player";
		p.AddComponent<Rigidbody>().isKinematic = true;
		p.AddComponent<Animator>();
		p.AddComponent<AnimStates>();
		Health h = p.AddComponent<Health>();
		WeaponControl wc = p.AddComponent<WeaponControl>();
		wc.Slots = new[] { B.Object("Gun", p.transform) };
		wc.Slots[0].AddComponent<WeaponInfo>();
		FistDamage fist = Box("Fist", p.transform, new Vector3(0, 1.2f, 0.6f), new Vector3(0.4f, 0.4f, 0.4f), PlayerLayer, true).AddComponent<FistDamage>();
		fist.plyahealth = h;
		fist.damage = 50;
		fist.bloodfx = blood;
		fist.SFXHit = B.Clip("punch", 0.3f);
		UIControl hud = p.AddComponent<UIControl>();
		Transform ph = gc.playerHud.transform;
		hud.Crosshair = ph.Find("Crosshair");
		hud.Health = ph.Find("Health").GetComponent<Slider>();
		hud.Ammo = ph.Find("Ammo").GetComponent<Text>();
		hud.Magazine = ph.Find("Magazines").GetComponent<Text>();
		hud.AudioSFX = p.AddComponent<AudioSource>();
		hud.GotKill = B.Clip("kill");
		return p;
	}
}
