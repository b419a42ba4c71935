// The Swimming scene played through its buttons and joystick, as the example plays it.
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class SwimmingTests
{
	class Entered : StateMachineBehaviour
	{
		public bool entered;
		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { entered = true; }
	}

	/// <summary>
	/// Waits 3 seconds for Start, dives with Jump, and gives the dive 2.5 seconds before pushing
	/// the joystick fully forward.
	/// </summary>
	static GameObject Swimming()
	{
		Game.Start("Swimming");
		Engine.Advance(3);
		Assert.Equal("", Commands.Click("Start"));
		Assert.Equal("", Commands.Click("Jump"));
		Engine.Advance(2.5f);
		Assert.Equal("", Commands.Axis("Joystick.y", 1));
		return Commands.Find("Swimmer");
	}

	[Fact]
	public void DivesSwimsToTheEntryPointAndClimbsOut()
	{
		Game.Start("Swimming");
		Assert.Null(Commands.Find("Level Start Popup"));
		Engine.Advance(3);
		// The Jump button is absent before Start is clicked and again once the dive begins.
		Assert.Null(Commands.Find("Jump"));
		Commands.Click("Start");
		Commands.Click("Jump");
		Engine.Advance(0.5f);
		GameObject s = Commands.Find("Swimmer");
		// During the dive root motion moves the swimmer and the NavMeshAgent is off. It is back on
		// 2 seconds later, with the splash playing.
		Assert.True(s.GetComponent<Animator>().applyRootMotion);
		Assert.False(s.GetComponent<NavMeshAgent>().enabled);
		Assert.Null(Commands.Find("Jump"));
		Engine.Advance(2);
		Assert.True(s.GetComponent<NavMeshAgent>().enabled);
		Assert.True(Commands.Find("Water Splash").GetComponent<ParticleSystem>().isPlaying);

		Commands.Axis("Joystick.y", 1);
		float z = s.transform.position.z;
		Engine.Advance(5);
		// Five seconds at full joystick moves the swimmer between 3 and 5 units along z.
		Assert.InRange(s.transform.position.z, z + 3, z + 5);
		Assert.Null(Commands.Find("Cylinder"));
		Assert.Null(Commands.Find("Cylinder Message"));
		Engine.Advance(6);
		Assert.NotNull(Commands.Find("Laptop Message"));
		Engine.Advance(6);
		// Reaching the entry point removes it and disables the agent, and the helicopter stands at
		// (0, 15, -10).
		Assert.Null(Commands.Find("Entry Point"));
		Assert.False(s.GetComponent<NavMeshAgent>().enabled);
		Assert.Equal(new Vector3(0, 15, -10), Commands.Find("Helicopter").transform.position);
		Assert.NotNull(Commands.Find("Canvas"));
		Engine.Advance(5);
		// The canvas stays 5 more seconds and is then gone.
		Assert.Null(Commands.Find("Canvas"));
	}

	[Fact]
	public void SwimmingIntoTheMineExplodesItAndPlaysTheDeath()
	{
		GameObject s = Swimming();
		var death = ScriptableObject.CreateInstance<Entered>();
		s.GetComponent<Animator>().AddBehaviour("Death slow", death);
		// The mine is moved into the swimmer's path, 6 units along z.
		Commands.Move("Mine", new[] { 0f, 1f, 6f });
		Engine.Advance(5);
		Assert.Null(Commands.Find("Mine"));
		Assert.NotNull(Commands.Find("Explosion(Clone)"));
		// The explosion replaces the mine and the death state is entered. Both touch controls
		// disappear.
		Assert.True(death.entered);
		Assert.Null(Commands.Find("Joystick"));
		Assert.Null(Commands.Find("TouchPad"));
		// The hidden joystick has no finger on it: the swimmer stops and the level does not complete.
		float z = s.transform.position.z;
		Engine.Advance(20);
		Assert.Equal(z, s.transform.position.z, 0);
		Assert.NotNull(Commands.Find("Canvas"));
	}

	[Fact]
	public void HangingSwapsTheEnemyForABalloonThatRisesAndGoes()
	{
		Game.Start("Swimming");
		Assert.Equal("", Commands.Click("Hang"));
		// Hang removes the enemy and puts a hanged clone at (10, 0, 25).
		Assert.Null(Commands.Find("Enemy"));
		GameObject hanged = Commands.Find("Hanged Enemy(Clone)");
		Assert.Equal(new Vector3(10, 0, 25), hanged.transform.position);
		Transform balloon = hanged.transform.Find("Balloon");
		Engine.Advance(5);
		// After 5 seconds the balloon has grown to at least scale 2 and stands at height 8.
		Assert.True(balloon.localScale.x >= 2);
		Assert.True(balloon.position == new Vector3(10, 8, 25));
		Assert.Equal("", Commands.Click("Hang Test"));
		Assert.Null(Commands.Find("Test Enemy"));
		Engine.Advance(15);
		// After Hang Test removes its enemy and 15 more seconds pass, exactly one hanged clone is
		// expected.
		Assert.Single(Commands.All(true), g => g.name == "Hanged Enemy(Clone)");
	}
}
