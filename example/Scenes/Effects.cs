// The effect and helper scripts the scenes hold beside their main objects: the menu's atlas
// images and effects backdrop, and the Game_Play level's floating pickups, head bob, cover point,
// gate, burning light, spray and the defuse state that stops walking.
using System;
using UnityEngine;
using UnityEngine.UI;
using B = Build;

public static class Effects
{
	// The menu atlas holding the named sprites, on holder.
	public static void Atlas(GameObject holder, params string[] sprites)
	{
		var atlas = new UnityEngine.U2D.SpriteAtlas();
		foreach (string s in sprites)
			atlas.Add(B.Sprite(s));
		B.Set(holder.AddComponent<Atlas.AtlasManager>(), "menuAtlas", atlas);
	}

	// An image whose sprite SetUI takes from the atlas by its SpriteType name.
	public static Image AtlasImage(string name, Transform parent, string type)
	{
		Image image = B.Image(name, parent);
		Atlas.SetUI ui = image.gameObject.AddComponent<Atlas.SetUI>();
		B.Set(ui, "currentType", Enum.Parse(ui.GetType().GetField("currentType", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).FieldType, type));
		return image;
	}

	// Behind the menu, as in the effects pack's demo: the camera circles the backdrop, a ball
	// tweens, and a fire effect stops after its time and is switched off and on every 3 s.
	public static void MenuBackdrop(Camera cam)
	{
		Transform backdrop = B.Object("Backdrop", null, new Vector3(0, 0, 10)).transform;
		cam.gameObject.AddComponent<CFX_Demo_RotateCamera>().rotationCenter = backdrop;
		B.Object("Sphere1", backdrop, new Vector3(0, 0, 10));
		B.Add<TestingRigidbodyCS>("Tween Test", backdrop);
		GameObject demo = B.Object("Fire Demo", backdrop, false);
		demo.AddComponent<FPSDemoReactivator>();
		ParticleSystem fire = B.Add<ParticleSystem>("Fire", demo.transform);
		fire.gameObject.AddComponent<CFX_AutoStopLoopedEffect>();
		fire.gameObject.AddComponent<CFX_Demo_Translate>().speed = 1;
		demo.SetActive(true);
	}

	public static void GamePlay(GameController gc)
	{
		Transform game = gc.transform.parent;
		foreach (string pickup in new[] { "Ammo Box", "Med Kit" })
			game.Find(pickup).gameObject.AddComponent<Floater>();
		CameraHandler bob = gc.cam.GetComponent<CameraHandler>();
		bob.isBobbing = true;
		B.Set(B.Set(bob, "horizontal", 0.25f), "vertical", 0.25f);
		// The defuse animation: walking is off from its start trigger to its exit trigger.
		foreach (GameObject p in gc.Players)
		{
			p.GetComponent<Animator>().AddBehaviour("defuseBombStart", ScriptableObject.CreateInstance<InputTeller>());
			p.GetComponent<Animator>().AddBehaviour("defuseBombExit", ScriptableObject.CreateInstance<AnimatorState>());
			ParticleSystem spray = B.Add<ParticleSystem>("Spray", p.transform.Find("Gun"));
			spray.gameObject.AddComponent<SprayCollisionHandler>().sprayParticles = spray;
		}
		// The landing cover, with the covers beside it.
		GameObject cover = GameObject.Find("Ground Target").transform.Find("Cover").gameObject;
		cover.SetActive(false);
		CoverPoint point = cover.AddComponent<CoverPoint>();
		point.prorityIndex = 5;
		point.mainCover = new CoverPoint.Cover();
		point.leftCover = new CoverPoint.Cover { myTransform = B.Object("Left Cover", cover.transform, new Vector3(2, 0, 105)).transform };
		point.rightCover = new CoverPoint.Cover { myTransform = B.Object("Right Cover", cover.transform, new Vector3(8, 0, 105)).transform };
		cover.SetActive(true);
		// The compound gate opens while the player stands in front of it.
		Animator gate = B.Add<Animator>("Gate", game);
		BoxCollider front = B.Object("Gate Trigger", game, new Vector3(-20, 1, 105)).AddComponent<BoxCollider>();
		front.size = new Vector3(6, 2, 4);
		front.isTrigger = true;
		front.gameObject.AddComponent<CombatLevelOpen>().GateAnim = gate;
		// The burning car's flickering light.
		B.Object("Fire Light", game.Find("Car").Find("Flames")).AddComponent<WFX_LightFlicker>().time = 0.1f;
	}
}

// A state of an animator controller with no script on it: entering it leaves the state before.
public class AnimatorState : StateMachineBehaviour {}
