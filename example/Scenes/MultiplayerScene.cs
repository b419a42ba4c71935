// The Multiplayer scene: GlobalNetworkControl with its NetUI, the four network player prefabs, the
// spawn point, the camera rig, the HUD and death screen, a blast, a network effect, a network car,
// a med kit and a sparring dummy for the players' fists.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using B = Build;

public static class MultiplayerScene
{
	/// <summary>
	/// The player names set the dropdown order and are also the names the player prefabs are
	/// registered under.
	/// </summary>
	static readonly string[] Players = { "Player 1", "Player 2", "Player 3", "Player 4" };
	/// <summary>
	/// The guns pair with the players by index, so Player 1 has a Pistol with 12 rounds and 4
	/// magazines, and Player 4 has a Machine Gun with 100 rounds and 2 magazines.
	/// </summary>
	static readonly (string name, int ammo, int magazines)[] Guns = { ("Pistol", 12, 4), ("Rifle", 30, 3), ("Sniper", 5, 5), ("Machine Gun", 100, 2) };

	public static void Build()
	{
		Transform prefabs = B.Object("Prefabs", null, false).transform;
		GlobalNetworkControl gnc = B.Add<GlobalNetworkControl>("Network");
		gnc.ServerName = "1.0";
		gnc.SpawnPoint = B.Object("Spawn Point", null, new Vector3(0, 0, 5)).transform;
		// The ground's top is at y 0 and it spans 100 by 100.
		B.Object("Ground", null, new Vector3(0, -0.5f, 0)).AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);

		gnc.cam = B.Add<CameraRig>("Camera Rig").gameObject;
		gnc.Mcamera = B.Add<Camera>("Main Camera", gnc.cam.transform);
		gnc.Mcamera.tag = "MainCamera";
		// The camera sits 2 above and 4 behind the rig's origin.
		gnc.Mcamera.transform.localPosition = new Vector3(0, 2, -4);

		Transform c = B.Panel("Canvas", null).transform;
		gnc.UIAud = c.gameObject.AddComponent<AudioSource>();
		gnc.NetUI = B.Panel("NetUI", c);
		gnc.PlayerSelection = B.Panel("Players", gnc.NetUI.transform).AddComponent<Dropdown>();
		foreach (string p in Players)
			gnc.PlayerSelection.options.Add(new Dropdown.OptionData(p));
		B.Button("Spawn", gnc.NetUI.transform, gnc.Spawn);
		// The class badges: ClassSetup shows the one of its class.
		ClassSetup classes = B.Add<ClassSetup>("Class", gnc.NetUI.transform);
		GameObject[] badges = new GameObject[5];
		for (int i = 0; i < 5; i++)
			badges[i] = B.Image(new[] { "Medic", "Recon", "Engineer", "Heavy", "Assault" }[i], classes.transform, "class " + i).gameObject;
		// The badge order in the array above decides which badge each ClassSetup field receives.
		classes.Medic = badges[0]; classes.Recon = badges[1]; classes.Eng = badges[2]; classes.Heavy = badges[3]; classes.Assault = badges[4];
		gnc.Crosshair = B.Image("Crosshair", c, "crosshair").gameObject;
		// Health runs from 0 to 100 and starts full.
		gnc.Health = B.Slider("Health", c, 0, 100, 100);
		gnc.Ammo = B.Text("Ammo", c);
		gnc.magazine = B.Text("Magazine", c);
		gnc.DeathScreenUI = B.Panel("Death Screen", c, false);
		B.Text("Message", gnc.DeathScreenUI.transform, "You died");

		// The blood a punch leaves, a network effect.
		GameObject blood = B.Object("Blood", prefabs);
		blood.AddComponent<PhotonView>();
		// Blood is registered by its object name before the players are built, because each
		// player's fist is given it as bloodfx.
		PhotonNetwork.RegisterPrefab(blood.name, blood);
		GameObject[] players = new GameObject[4];
		for (int i = 0; i < 4; i++)
			PhotonNetwork.RegisterPrefab(Players[i], players[i] = Player(Players[i], Guns[i], prefabs, blood));
		gnc.Player1 = players[0];
		gnc.Player2 = players[1];
		gnc.Player3 = players[2];
		gnc.Player4 = players[3];

		// A network effect, gone after its time.
		GameObject smoke = B.Object("Smoke", null, new Vector3(3, 0, 3));
		smoke.AddComponent<PhotonView>();
		// The timeout is set through CustomDestroy's field name "m_TimeOut".
		B.Set(smoke.AddComponent<CustomDestroy>(), "m_TimeOut", 3f);
		RFX4_RotateAround swirl = B.Add<RFX4_RotateAround>("Swirl", smoke.transform);
		swirl.RotateVector = new Vector3(0, 90, 0);
		// A blast that kills whoever walks into it and throws him up.
		GameObject blast = B.Object("Blast", null, new Vector3(20, 0, 20));
		blast.AddComponent<ParticleSystem>();
		blast.AddComponent<SphereCollider>().isTrigger = true;
		blast.AddComponent<ExplosionDeath>().power = 300;
		// A med kit that heals whoever walks into it, and a dummy to punch.
		GameObject kit = B.Object("Med Kit", null, new Vector3(-5, 0.5f, 5));
		kit.AddComponent<BoxCollider>().isTrigger = true;
		Restocker med = kit.AddComponent<Restocker>();
		med.TypeOfRestalk = TypeStock.Med;
		med.Restalked = B.Clip("restock");
		GameObject dummy = B.Object("Dummy", null, new Vector3(0, 0, 10));
		dummy.AddComponent<PhotonView>();
		dummy.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
		// The dummy is kinematic, so hits do not push it. Its Hitmark passes damage to its Health
		// with multiplier 1.
		dummy.AddComponent<Rigidbody>().isKinematic = true;
		Hitmark target = dummy.AddComponent<Hitmark>();
		target.HealthScript = dummy.AddComponent<Health>();
		target.DamageMultiplier = 1;
		// A bot wandering the map.
		B.Add<NavMeshAgent>("Bot", null).gameObject.AddComponent<bl_RandomBot>();

		// A network car: its explosion is a network effect too.
		CarHealth car = B.Add<CarHealth>("Car");
		car.transform.position = new Vector3(8, 0, 5);
		car.gameObject.AddComponent<PhotonView>();
		car.health = 100;
		car.Fire = B.Object("Fire", car.transform, false);
		car.DefaultSkin = B.Object("Default Skin", car.transform).transform;
		car.BurntSkin = B.Object("Burnt Skin", car.transform, false).transform;
		// The car's spawn position is its own transform.
		car.SpawnPosition = car.transform;
		car.Emission = B.Object("Car Explosion", prefabs);
		car.Emission.AddComponent<PhotonView>();
		B.Set(car.Emission.AddComponent<CustomDestroy>(), "m_TimeOut", 3f);
		PhotonNetwork.RegisterPrefab(car.Emission.name, car.Emission);
	}

	/// <summary>
	/// Builds one networked player template under the inactive Prefabs holder: tagged Player, on
	/// layer 9, with a body hit zone, a fist and one weapon slot.
	/// </summary>
	static GameObject Player(string name, (string name, int ammo, int magazines) gun, Transform prefabs, GameObject blood)
	{
		GameObject p = B.Object(name, prefabs);
		p.tag = "Player";
		p.layer = 9;
		PhotonView view = p.AddComponent<PhotonView>();
		// The view sends updates unreliably and only on change. It observes the network control
		// and MovementSync.
		view.synchronization = ViewSynchronization.UnreliableOnChange;
		PlayerNetworkControl pnc = p.AddComponent<PlayerNetworkControl>();
		view.ObservedComponents = new List<Component> { pnc, p.AddComponent<MovementSync>() };
		p.AddComponent<UIControl>();
		Health health = p.AddComponent<Health>();
		pnc.AS_Scripts = p.AddComponent<AnimStates>();
		// These components are added by type because they need no configuration here.
		foreach (System.Type t in new[] { typeof(CoverSystemControl), typeof(ParkourDetecter), typeof(GlobalVars), typeof(Limiter), typeof(Rigidbody) })
			p.AddComponent(t);
		p.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
		Hitmark body = p.AddComponent<Hitmark>();
		body.HealthScript = health;
		body.DamageMultiplier = 1;
		// The fist is a 0.4 cube trigger placed 1.2 up and 0.7 forward. It deals 50 damage, and it
		// is given the owner's own Health as plyahealth.
		GameObject hand = B.Object("Fist", p.transform, new Vector3(0, 1.2f, 0.7f));
		BoxCollider reach = hand.AddComponent<BoxCollider>();
		reach.size = new Vector3(0.4f, 0.4f, 0.4f);
		reach.isTrigger = true;
		FistDamage fist = hand.AddComponent<FistDamage>();
		fist.plyahealth = health;
		fist.damage = 50;
		fist.bloodfx = blood;
		fist.photonFist = true;
		fist.SFXHit = B.Clip("punch", 0.3f);
		WeaponInfo info = B.Add<WeaponInfo>(gun.name, p.transform);
		info.AmmoLeft = gun.ammo;
		info.megazine = gun.magazines;
		info.gameObject.AddComponent<PhotonView>();
		// The weapon child, named after the gun and holding its ammo and magazines, is the only
		// slot in WeaponControl.
		p.AddComponent<WeaponControl>().Slots = new[] { info.gameObject };
		return p;
	}
}
