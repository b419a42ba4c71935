// The effect and helper scripts where the scenes hold them, as the game runs them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests
{
	// Counts how often its object is switched on.
	class Enables : MonoBehaviour
	{
		/// <summary>
		/// Compared before and after the waits to see Fire switched off and on again.
		/// </summary>
		public int count;
		void OnEnable() { count++; }
	}

	/// <summary>
	/// Commands.Run answers "" on success. Any other text fails at that line, and the lines run in
	/// order.
	/// </summary>
	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Assert.Equal("", Commands.Run(line));
	}

	static Transform T(string name) { return Commands.Find(name, false).transform; }
	static Color ColorOf(string name) { return T(name).GetComponent<Graphic>().color; }

	// A returning player's menu: no welcome or daily bonus popup.
	static void Menu()
	{
		Game.Start("Main_Menu", () =>
		{
			PlayerPrefs.SetInt("StartCashAwarded", 1);
			PlayerPrefs.SetInt("HasLogin", 0);
			PlayerPrefs.SetString("LoginDayTime", DateTime.Now.ToString());
		}, 1);
	}

	// Game_Play after the dive has landed on the target.
	static void Landed(int level)
	{
		// The level is set in prepare, before Game_Play is built.
		Game.Start("Game_Play", () => Globals.currentLevelNumber = level);
		// The same dive steps as GamePlayTests.Dive; then up to 900 frames are advanced until Game
		// UI appears.
		Run("wait 18", "click Start", "click Jump", "wait 1.6", "click Parachute");
		for (int i = 0; i < 900 && !Commands.Find("Game UI"); i++)
			Engine.Frame();
	}

	// The distinct values f gives over the next 20 frames, sorted by name.
	static T[] Seen<T>(Func<T> f)
	{
		// One sample is taken per frame, with the frame advanced after each, so 20 samples span 20
		// frames. Sorting by ToString makes the order fixed, so { false, true } comes out in that
		// order.
		var seen = new System.Collections.Generic.List<T>();
		for (int i = 0; i < 20; i++, Engine.Frame())
			if (!seen.Contains(f()))
				seen.Add(f());
		return seen.OrderBy(v => v.ToString()).ToArray();
	}

	[Fact]
	public void MotionScripts()
	{
		Menu();
		Transform cam = Camera.main.transform, ball = T("Sphere1"), play = T("Play");
		float yaw = cam.eulerAngles.y;
		Run("wait 1.5");
		// DeltaAngle measures the turn across the 0/360 wrap: 45 degrees in 1.5 s.
		Assert.Equal(45, Mathf.DeltaAngle(yaw, cam.eulerAngles.y), 0);
		Assert.Equal(10, Vector3.Distance(cam.position, T("Backdrop").position), 3);
		Assert.Equal(270, ball.eulerAngles.z, 2);
		Assert.InRange(ball.position.x, 0.1f, 1.9f);
		// The Play button pulses, giving more than five distinct scales in 20 frames, each from
		// 0.75 to 1.
		Assert.True(Seen(() => play.localScale.x).Length > 5 && play.localScale.x >= 0.75f && play.localScale.x <= 1);
		Run("click Gun Store", "drag Drag Area 300 0", "drag Drag Area 0 -150");
		Transform player = T("Menu Player");
		// The two drags are expected to leave the menu player at Euler (310, 260, 0).
		Assert.True(new Vector3(310, 260, 0) == player.eulerAngles);
		Assert.Equal(T("Gun Hold").position.y, player.GetComponent<Animator>().GetIKPosition(AvatarIKGoal.RightHand).y, 3);
		Run("click Play", "click Mission 1", "click Play");
		Assert.InRange(T("Spinner").eulerAngles.z, 300, 359);
		Menu();
		Run("click Play", "click Level 1", "click Next", "click Next", "wait 1");
		Assert.InRange(T("Gun Model").eulerAngles.y, 58, 64);

		Game.Start("Multiplayer", null, 2);
		Assert.NotEqual(Vector3.zero, T("Bot").position);
		Assert.Equal(0, T("Bot").position.y);
		Assert.Equal(90, T("Swirl").eulerAngles.y, 0);
		Assert.True(Commands.Find("Medic") && !Commands.Find("Heavy"));
		// Changing Class to 3 is expected to swap the Medic model for the Heavy within 0.1 s.
		T("Class").GetComponent<ClassSetup>().Class = 3;
		Run("wait 0.1");
		Assert.True(!Commands.Find("Medic") && Commands.Find("Heavy"));

		Game.Start("Swimming", null, 0.5f);
		Animator gate = T("Gate").GetComponent<Animator>();
		Run("move Swimmer 5 2 0", "wait 0.1");
		// The bubbles follow the swimmer. The gate is open with the swimmer at z 24 and closed
		// again at z 30.
		Assert.True(new Vector3(5, 2, 0) == T("Bubbles").position);
		Run("move Swimmer 0 2 24", "wait 0.1");
		Assert.True(gate.GetBool("Open"));
		Run("move Swimmer 0 2 30", "wait 0.1");
		Assert.False(gate.GetBool("Open"));
		T("Thumb").localPosition = new Vector3(20, 10, 0);
		Run("wait 3", "click Start", "click Jump");
		// The thumb offset is expected back at zero after the start and jump.
		Assert.True(Vector3.zero == T("Thumb").localPosition);

		Landed(3);
		Transform kit = T("Med Kit"), camera = Camera.main.transform;
		Vector3 kitAt = kit.position, camAt = camera.localPosition;
		Run("wait 0.5");
		Assert.NotEqual(kitAt.y, kit.position.y);
		Assert.NotEqual(camAt.y, camera.localPosition.y);
		// The bob stays within its amount x (|h| + |v|) = 0.2 x 0.5 of midPoint 0.
		Assert.All(Seen(() => camera.localPosition.y), y => Assert.InRange(y, -0.1f, 0.1f));
		// The cover point's mainCover refers back to its own transform.
		Assert.Same(T("Cover"), T("Cover").GetComponent<CoverPoint>().mainCover.myTransform);
		Run("move Commando -20 0 105", "wait 0.1");
		Assert.True(T("Gate").GetComponent<Animator>().GetBool("Open"));
		// Standing at (-10, 0, 115) clears isWalk; back at the landing point (0, 0, 105) it is set
		// again.
		Run("move Commando -10 0 115", "wait 0.5");
		Assert.False(GameController.Instance.isWalk);
		Run("move Commando 0 0 105", "wait 0.1");
		Assert.True(GameController.Instance.isWalk);
	}

	[Fact]
	public void LookScripts()
	{
		Menu();
		// The show command's screen is expected to hold the images' names and the GUI label's
		// timing line.
		string screen = Commands.Run("show");
		Assert.Contains("Background: image topbar", screen);
		Assert.Contains("Icon: image cash", screen);
		Assert.Matches(@"\[GUI\] [\d.]+ ms \([\d]+ fps\)", screen);
		// Added before the waits, so count starts from the next enable.
		Enables fire = T("Fire").gameObject.AddComponent<Enables>();
		Run("wait 1");
		Assert.True(T("Fire").GetComponent<ParticleSystem>().isPlaying);
		Run("wait 0.9");
		// The fire plays at 1 s, stops by 1.9 s with its translate script disabled, and is enabled
		// once more by 2.2 s.
		Assert.False(T("Fire").GetComponent<ParticleSystem>().isPlaying);
		Assert.False(T("Fire").GetComponent<CFX_Demo_Translate>().enabled);
		Assert.Equal(1, fire.count);
		Run("wait 0.3");
		Assert.Equal(2, fire.count);
		Assert.True(T("Fire").GetComponent<ParticleSystem>().isPlaying);
		Run("click Watch Video", "wait 0.9");
		Assert.Equal(0.6f, T("No Cash").localScale.x, 3);
		Run("click Play", "click Level 1", "wait 0.3");
		float a = ColorOf("Next").a;
		// The Next button is fading in: its alpha is partway at 0.3 s and higher 0.5 s later.
		Assert.InRange(a, 0.3f, 0.9f);
		Run("wait 0.5");
		Assert.True(ColorOf("Next").a > a);

		Landed(5);
		// The Air Strike graphic alternates between red and white.
		Assert.Equal(new[] { Color.red, Color.white }, Seen(() => ColorOf("Air Strike")));
		GameController.Instance.AddHeadShot();
		Run("wait 0.3");
		Transform headshot = T("Headshot");
		// The headshot text rises and fades, so both values are read mid-way.
		Assert.InRange(headshot.localPosition.y, 51, 139);
		Assert.InRange(ColorOf("Headshot").a, 0.01f, 0.99f);
		Landed(1);
		T("Car").GetComponent<CarHealth>().Takedamage(120);
		Run("wait 0.1");
		// After the car explodes, the fire light flickers on and off, and the explosion's
		// particles stop within 2.5 s.
		Assert.Equal(new[] { false, true }, Seen(() => T("Fire Light").GetComponent<Light>().enabled));
		ParticleSystem blast = T("Explosion(Clone)").GetComponent<ParticleSystem>();
		Assert.True(blast.isPlaying);
		Run("wait 2.5");
		Assert.False(blast.isPlaying);
		Run("click Drive Car", "wait 1");
		// The fade holds near half alpha at 1 s and at 3 s, with its fade-in disabled, then
		// reaches 0 with its fade-out disabled.
		Assert.InRange(ColorOf("Fade").a, 0.4f, 0.6f);
		Run("wait 2");
		Assert.InRange(ColorOf("Fade").a, 0.4f, 0.6f);
		Assert.False(T("Fade").GetComponent<FadeInController>().enabled);
		Run("wait 1.1");
		Assert.Equal(0, ColorOf("Fade").a);
		Assert.False(T("Fade").GetComponent<FadeOutController>().enabled);
		// A bomb left alone explodes; its fire plays, then stops after its time.
		Landed(3);
		GameObject bomb = T("Bomb 1").Find("Explosion").gameObject;
		// Up to 9000 frames are advanced until the bomb's explosion object turns on.
		for (int i = 0; i < 9000 && !bomb.activeSelf; i++)
			Engine.Frame();
		Assert.True(bomb.GetComponent<ParticleSystem>().isPlaying);
		Run("wait 2.6");
		Assert.False(bomb.GetComponent<ParticleSystem>().isPlaying);
	}
}
