// The Multiplayer scene on the offline Photon stand-in, played as the example plays it.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MultiplayerTests
{
	/// <summary>
	/// Picks player index choice in the Players control and spawns it. The clone is named one
	/// higher: choice 0 gives "Player 1(Clone)".
	/// </summary>
	static GameObject Spawned(int choice)
	{
		Game.Start("Multiplayer");
		Assert.Equal("", Commands.Set("Players", choice.ToString()));
		Assert.Equal("", Commands.Click("Spawn"));
		return Commands.Find("Player " + (choice + 1) + "(Clone)");
	}

	[Fact]
	public void SpawnsThePickedPlayerWithCameraHudAndRespawnPoint()
	{
		Game.Start("Multiplayer");
		// Starting the scene already puts the client in a room, before Spawn is pressed.
		Assert.True(PhotonNetwork.inRoom);
		Assert.NotNull(Commands.Find("Spawn"));
		Assert.NotNull(Commands.Find("Smoke"));
		Commands.Set("Players", "2");
		Commands.Click("Spawn");
		Engine.Advance(1);
		GameObject p = Commands.Find("Player 3(Clone)");
		Transform spawn = Commands.Find("Spawn Point").transform;
		Assert.Equal(spawn.position, p.transform.position);
		Assert.True(p.GetComponent<PhotonView>().isMine);
		// The NetUI object is gone after spawning.
		Assert.Null(Commands.Find("NetUI"));
		Assert.Same(p.transform, Commands.Find("Camera Rig").GetComponent<CameraRig>().target);
		Assert.Equal("", Commands.Run("axis Mouse X 1"));
		// A Mouse X axis of 1 turns the camera rig 2.5 degrees about y, compared to three decimal
		// places.
		Assert.Equal(2.5f, Commands.Find("Camera Rig").transform.eulerAngles.y, 3);
		Assert.Same(spawn, p.GetComponent<Health>().RespawnLocation);
		Assert.Equal("5", Commands.Find("Ammo").GetComponent<Text>().text);
		string screen = Commands.Show();
		Assert.Contains("Health: slider 100", screen);
		Assert.Contains("[GUI] State: Joined\n[GUI] Total Player Count: 1", screen);

		// Damage sent as an RPC to all targets lowers the slider from 100 to 70 after one frame.
		p.GetComponent<PhotonView>().RPC("Takedamage", PhotonTargets.All, 30f);
		Engine.Frame();
		Assert.Equal(70, Commands.Find("Health").GetComponent<Slider>().value);
		Engine.Advance(2);
		// The Smoke object is gone within 2 seconds.
		Assert.Null(Commands.Find("Smoke"));
	}

	[Fact]
	public void LethalDamageShowsTheDeathScreenAndRespawnsInvincible()
	{
		GameObject p = Spawned(0);
		Health h = p.GetComponent<Health>();
		// The player walks into the blast.
		Assert.Equal("", Commands.Move(p.name, new[] { 20f, 0f, 20f }));
		Assert.Equal(0, h.health);
		Assert.NotNull(Commands.Find("Death Screen"));
		Engine.Advance(5.1f);
		Assert.Null(Commands.Find("Death Screen"));
		// After about 5 seconds the death screen closes and the player is back at (0, 0, 5).
		// During invincibility a 50 hit leaves health at 100.
		Assert.Equal(new Vector3(0, 0, 5), p.transform.position);
		h.Takedamage(50);
		Assert.Equal(100, h.health);
	}

	[Fact]
	public void APunchAndAMedKitActThroughRPCs()
	{
		GameObject p = Spawned(0);
		Health h = p.GetComponent<Health>();
		// The fist in the dummy: the fist's damage times the body's multiplier of 1.
		Assert.Equal("", Commands.Move(p.name, new[] { 0f, 0f, 8.8f }));
		// The dummy's health of 50 checks the punch damage and confirms a Blood clone was spawned.
		Assert.Equal(50, Commands.Find("Dummy").GetComponent<Health>().health);
		Assert.NotNull(Commands.Find("Blood(Clone)"));
		// The med kit heals once and is gone: damage taken there afterwards stays.
		h.Takedamage(30);
		Assert.Equal("", Commands.Move(p.name, new[] { -5f, 0f, 5f }));
		Engine.Advance(0.1f);
		Assert.Equal(100, h.health);
		h.Takedamage(30);
		Engine.Advance(0.1f);
		Assert.Equal(70, h.health);
	}

	[Fact]
	public void CarBelowZeroExplodesOnceAsANetworkEffect()
	{
		Spawned(1);
		GameObject car = Commands.Find("Car");
		// 101 damage takes the car below zero health. The buffered RPC reaches every client.
		car.GetComponent<PhotonView>().RPC("Takedamage", PhotonTargets.AllBuffered, 101f);
		Engine.Advance(0.5f);
		Assert.True(car.GetComponent<CarHealth>().Exploded);
		Assert.NotNull(Commands.Find("Burnt Skin"));
		// Exactly one explosion clone exists, and it is removed within 3 seconds.
		Assert.Single(Commands.All(true), g => g.name == "Car Explosion(Clone)");
		Engine.Advance(3);
		Assert.Null(Commands.Find("Car Explosion(Clone)"));
	}
}
