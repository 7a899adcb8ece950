/*
 * Drives the game end to end through Program.Build and Program.Play, then reads positions, widths,
 * alpha, collider state and the loaded level from Engine.scene and the static engine classes.
 * Helpers find objects by name and repeat an input line until a condition holds, failing after
 * 2000 lines. Build only queues the menu. The constructor's first Play builds the menu during its
 * one frame while Return is held. The second Play builds, at the start of Engine.Frame, the level
 * that was queued during the first.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one class, each test from a new build with Level 1 loaded
public class GameTests
{
	public GameTests()
	{
		Program.Build();
		Program.Play("Return");
		Program.Play("1");
	}

	static GameObject Find(string name)
	{
		return Engine.scene.First(o => o.name == name);
	}

	// Plays frames of the line until done
	static void PlayUntil(Func<bool> done, string line)
	{
		// Each pass plays one whole line, which may be many frames, so the 2000 limit turns a hang
		// into a test failure.
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < 2000, "never happened");
			Program.Play(line);
		}
	}

	// Plays frames of the line until the player is sent back, and gives where it was the frame before
	static Vector3 SentBackFrom(string line)
	{
		Transform player = Find("Player").transform;
		Vector3 before = player.position, now = before;
		// The condition is checked once before each line, so this samples the player once per
		// line. The first check sees no change. When x drops, before holds the position from the
		// line before the send-back.
		PlayUntil(() =>
		{
			before = now;
			now = player.position;
			return now.x < before.x;
		}, line);
		return before;
	}

	[Fact]
	public void SpaceSlowsTimeToATenthAndLettingGoRestoresIt()
	{
		Program.Play("10 Space");
		Assert.Equal(0.1f, Time.timeScale);
		// Without Space held for 30 frames, timeScale must come back to exactly 1.
		Program.Play("30");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SliderScalesThePlatformsWithinItsRange()
	{
		Program.Play("2 slider=0.6");
		Assert.Equal(6, Find("Growing platform").transform.localScale.x, 3);
		Assert.Equal(5, Find("Shrinking platform").transform.localScale.x, 3);
		// GUILayout.HorizontalSlider clamps a drag past its range, so slider=5 gives the widths at
		// the end of the range.
		Program.Play("2 slider=5");
		Assert.Equal(10, Find("Growing platform").transform.localScale.x, 3);
		Assert.Equal(1, Find("Shrinking platform").transform.localScale.x, 3);
	}

	[Fact]
	public void SlowTimeFadesTheHazardsAndShowsTheShooter()
	{
		Program.Play("10 Space");
		Assert.False(Find("Spike").collider.enabled);
		Assert.Equal(0.1f, Find("Growing platform").renderer.material.color.a);
		Assert.Equal(0.9f, Find("Shooter").renderer.material.color.a, 3);
		Program.Play("30");
		Assert.True(Find("Spike").collider.enabled);
	}

	[Fact]
	public void PlayerLandsRunsRightAndTheCameraFollows()
	{
		Transform player = Find("Player").transform, camera = Find("Main Camera").transform;
		Program.Play("15");
		// Move undoes a downward step that ends inside the Start box, which is centred at y 0.
		// With both heights 1, boxes overlap below a gap of 1, so the player rests between y 1 and
		// one step above it.
		Assert.InRange(player.position.y, 1, 1.1f);
		float x = player.position.x;
		Program.Play("3");
		Assert.True(player.position.x > x);
		Assert.Equal(player.position.x, camera.position.x);
		Assert.Equal(3, camera.position.y);
	}

	[Fact]
	public void SpikeEnemyAndKillzoneSendThePlayerBack()
	{
		// The spike is 1 wide at x 7 and the player is 1 wide, so they overlap once the player
		// passes x 6. With Space held, the spike's collider is off and the Enemy box, centred at y
		// -2, sends the player back. With the slider at 1 as well, the player reaches the Killzone
		// at y -10.
		Assert.InRange(SentBackFrom("1").x, 5.5f, 6.5f);
		Assert.InRange(Find("Player").transform.position.x, 0, 0.5f);
		Assert.InRange(SentBackFrom("Space").y, -3, -1);
		Assert.True(SentBackFrom("Space slider=1").y < -8);
	}

	[Fact]
	public void ShotsAppearMoveLeftAndAreDestroyed()
	{
		float loaded = Time.time;
		Func<GameObject> shot = () => Engine.scene.FirstOrDefault(o => o.name == "EnemyProjectile(Clone)");
		PlayUntil(() => shot() != null, "Space");
		Assert.True(Time.time - loaded >= 0.5f);
		Transform first = shot().transform;
		Assert.Equal(33, first.position.x);
		Program.Play("2 Space");
		Assert.True(first.position.x < 33);

		// Past the spike, at full speed, the shot sends the player back
		PlayUntil(() => Find("Player").transform.position.x > 8.5f, "Space");
		Assert.InRange(SentBackFrom("slider=1").y, 0.9f, 1.1f);
		Assert.Null(shot());

		// At the slowest time the next shot passes the player and leaves the view
		PlayUntil(() => shot() != null, "Space");
		Transform next = shot().transform;
		PlayUntil(() => shot() == null, "Space");
		Assert.True(next.position.x < Find("Main Camera").transform.position.x - 20);
	}

	[Fact]
	public void GoalLoadsTheNextLevelInTheBuildOnly()
	{
		Find("Player").transform.position = new Vector3(35, 1, 0);
		// OnTriggerEnter only queues the load. The level is built at the start of the next
		// Engine.Frame, so the name changes after the second Play.
		Program.Play("1");
		Assert.Equal("Level 1", Application.loadedLevelName);
		Program.Play("1");
		Assert.Equal("Level 2", Application.loadedLevelName);
		// Level 9 is not a key of Application.levels, so touching the goal leaves Level 2 loaded.
		Find("Goal").GetComponent<NextLevel>()._nextLevel = "Level 9";
		Find("Player").transform.position = new Vector3(35, 1, 0);
		Program.Play("2");
		Assert.Equal("Level 2", Application.loadedLevelName);
	}

	[Fact]
	public void MenuTextPulsesAndReturnLoadsLevel1()
	{
		Program.Build();
		Program.Play("1");
		// Build and loads never reset Time.time, so the expected alpha uses whatever game time the
		// constructor already played.
		Assert.Equal(0.1 * Math.Sin(Time.time), Find("Press Enter").renderer.material.color.a, 4);
		Program.Play("Return");
		Program.Play("1");
		Assert.Equal("Level 1", Application.loadedLevelName);
	}
}
