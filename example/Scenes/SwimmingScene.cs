// The Swimming scene: the swimmer on the boat, the water on the way to the entry point (a cylinder,
// a laptop, a metal mine), the helicopter, two enemies to hang, the camera and the controls canvas.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using B = Build;

public static class SwimmingScene
{
	public static void Build()
	{
		Transform prefabs = B.Object("Prefabs", null, false).transform;
		GameObject swimmer = B.Object("Swimmer", null, new Vector3(0, 2, 0));
		swimmer.tag = "Player";
		swimmer.layer = 9;
		SwimingContol sc = swimmer.AddComponent<SwimingContol>();
		sc.anim = swimmer.AddComponent<Animator>();
		sc.agent = swimmer.AddComponent<NavMeshAgent>();
		swimmer.AddComponent<AudioSource>();
		swimmer.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		swimmer.AddComponent<Rigidbody>().useGravity = false;
		sc.jumpInWater = B.Clip("jump in water");
		sc.swim = B.Clip("swim");
		// The events in the clips: the dive hands motion to root motion and back on landing; the climb
		// ends in walking.
		sc.anim.AddEvent("Jumptodive", "ActiveRootMotion", 0.3f);
		sc.anim.AddEvent("Jumptodive", "DeactiveRootMotion", 2f);
		sc.anim.AddEvent("Jumptodive", "PlaySwimSound", 2.5f);
		sc.anim.AddEvent("Climb", "ActiveWalkControl", 3f);

		sc.destPoint = B.Object("Destination", null, new Vector3(0, 0, 40)).transform;
		sc.destPoint2 = B.Object("Back Destination", null, new Vector3(0, 0, -20)).transform;
		sc.rainObject = B.Add<ParticleSystem>("Rain").gameObject;
		sc.waterSplash = B.Add<ParticleSystem>("Water Splash").gameObject;
		sc.waterSplash.transform.position = new Vector3(0, 0, 2);
		sc.camera = B.Add<SmoothFollow>("Main Camera").gameObject;
		sc.camera.AddComponent<Camera>().tag = "MainCamera";
		SmoothFollow follow = sc.camera.GetComponent<SmoothFollow>();
		follow.target = swimmer.transform;
		follow.distance = 6;
		follow.heightDamping = follow.rotationDamping = 2;

		GameObject entry = Trigger("Entry Point", new Vector3(0, 0, 18), new Vector3(6, 4, 2));
		entry.tag = "EntryPoint";
		sc.climbtoPoint = B.Object("Climb Point", null, new Vector3(0, 2, 21)).transform;
		// Air bubbles set at the swimmer's place that follow him once parented; the base's gate opens
		// while he stands in front of it.
		B.Object("Bubbles", null, swimmer.transform.position).AddComponent<SetParent>().parent = swimmer;
		Trigger("Gate Trigger", new Vector3(0, 2, 24), new Vector3(6, 4, 2)).AddComponent<CombatLevelOpen>().GateAnim = B.Add<Animator>("Gate");
		GameObject mine = Trigger("Mine", new Vector3(4, 1, 10), Vector3.one);
		mine.tag = "Metal";
		sc.ExplosionEffect = B.Add<ParticleSystem>("Explosion", prefabs).gameObject;

		// On the swimmer's body, so the swimmer reaching the entry point sends the helicopter back.
		ResetHeliPosition reset = swimmer.AddComponent<ResetHeliPosition>();
		reset.Heli = B.Object("Helicopter", null, new Vector3(30, 15, 40));
		reset.heliStartPos = B.Object("Heli Start", null, new Vector3(0, 15, -10)).transform;

		GameObject canvas = B.Panel("Canvas", null);
		Transform c = canvas.transform;
		sc.canvas = canvas;
		sc.joyStick = B.Image("Joystick", c, "joystick").gameObject.AddComponent<ETCJoystick>();
		sc.joyStick.gameObject.AddComponent<ResetJoystick>().thumb = B.Image("Thumb", sc.joyStick.transform, "thumb").gameObject;
		sc.touchPad = B.Image("TouchPad", c, "touch pad").gameObject.AddComponent<ETCTouchPad>();
		sc.jumpButton = B.Button("Jump", c, sc.DoJump, false).gameObject;
		B.Button("Pause", c, sc.OnPauseButtonClick);
		sc.pausePanel = B.Panel("Pause Panel", c, false);
		B.Text("Title", sc.pausePanel.transform, "Paused");
		sc.levelStartPopup = B.Panel("Level Start Popup", c, false);
		B.Text("Mission", sc.levelStartPopup.transform, "Swim to the entry point and climb out");
		B.Button("Start", sc.levelStartPopup.transform, sc.HideLevelStartPopup);

		Swim_Cylinder cylinder = Solid("Cylinder", new Vector3(0, 1, 6)).AddComponent<Swim_Cylinder>();
		cylinder.gameObject.AddComponent<AudioSource>().clip = B.Clip("pickup");
		cylinder.cylinder = cylinder.gameObject;
		cylinder.cylinderMsg = B.Text("Cylinder Message", c, "Pick up the oxygen cylinder").gameObject;
		GameObject message = B.Text("Laptop Message", c, "Files downloaded from the laptop").gameObject;
		message.SetActive(false);
		Solid("Laptop", new Vector3(0, 1, 12)).AddComponent<LaptopMessage>().laptopMessage = message;

		// Two enemies to hang; each swaps itself for the hanged enemy, whose balloon carries it up.
		GameObject hanged = B.Object("Hanged Enemy", prefabs);
		Hang_Enemy balloon = B.Add<Hang_Enemy>("Balloon", hanged.transform);
		balloon._Parent = hanged;
		B.Set(balloon, "yPosition", B.Object("Top", hanged.transform, new Vector3(0, 8, 0)).transform);
		B.Set(balloon, "maxBaloonSize", 2f);
		B.Set(balloon, "BaloonGrowFactor", 0.5f);
		Hang hang = B.Add<Hang>("Enemy");
		hang.transform.position = new Vector3(10, 0, 25);
		hang.HangedPrefab = hanged;
		B.Button("Hang", c, hang.Hang_Enemy);
		Hang_Test test = B.Add<Hang_Test>("Test Enemy");
		test.transform.position = new Vector3(-10, 0, 25);
		test.HangedPrefab = hanged;
		B.Button("Hang Test", c, test.Hang_Enemy);
	}

	static GameObject Trigger(string name, Vector3 position, Vector3 size)
	{
		GameObject g = Solid(name, position);
		BoxCollider box = g.GetComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = true;
		return g;
	}

	static GameObject Solid(string name, Vector3 position)
	{
		GameObject g = B.Object(name, null, position);
		g.AddComponent<BoxCollider>();
		return g;
	}
}
