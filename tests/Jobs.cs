// The game's jobs, each driven as the example's player drives it, then the rules that they rest on.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test resets the static state, drives the scripts through Game's Command, Frame and Start as
/// the example's player does, then checks positions, levels and what OnGUI drew.
/// </summary>
public class Jobs
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this resets before every test the static state
	/// that Game and earlier tests leave behind.
	/// </summary>
	public Jobs()
	{
		GameObject.loaded.Clear();
		Input.buttons.Clear();
		// Equal nulls mean Frame loads nothing until a script calls LoadLevel, and a test can
		// assert that no load happened.
		Application.loadedLevelName = Game.level = null;
		Application.quitting = false;
		Screen.width = 960;
		Screen.height = 600;
		Time.deltaTime = 0.02f;
	}

	static void At(float x, float y, float z, Transform transform)
	{
		var position = transform.position;
		// Compares within 0.001 on each axis, because turns go through quaternion sines and
		// cosines and rarely land on exact floats.
		Assert.Equal(new[] { x, y, z }, new[] { position.x, position.y, position.z }, (a, b) => System.Math.Abs(a - b) < 0.001f);
	}

	[Fact]
	public void MenuLoadsItsScene()
	{
		// Made without Load, so the level holds only this object; click sends OnMouseDown and
		// OnMouseUp, then one Frame sees the asked level differ from Game.level and loads it.
		Game.Make("Play").AddComponent<menu>().Scene = "Tutorial";
		Game.Command("click Play");
		Assert.Equal("Tutorial", Game.level);
	}

	[Fact]
	public void ChangeSceneLoadsItsScene()
	{
		Game.Make("Menu").AddComponent<ChangeScene>().Scene = "Menu";
		Game.Command("click Menu");
		Assert.Equal("Menu", Game.level);
	}

	[Fact]
	public void ExitGameQuits()
	{
		Game.Make("Exit").AddComponent<ExitGame>();
		Game.Command("click Exit");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void TutorialSplashLoadsItsSceneAfterFiveSeconds()
	{
		Game.Make("Splash").AddComponent<homegame>().scene = "Tube";
		// At one second a frame, four frames leave no level loaded and the fifth loads Tube.
		Time.deltaTime = 1;
		Game.Command("frames 4");
		Assert.Null(Game.level);
		Game.Command("frames 1");
		Assert.Equal("Tube", Game.level);
	}

	[Fact]
	public void MainTubeKeepsTheOrbGroupsOnOneWay()
	{
		var tube = Game.Make("Tube");
		tube.transform.lossyScale = new Vector3(1, 1, 2);
		var mainTube = tube.AddComponent<MainTube>();
		var groups = new[] { mainTube.OrbGroup1 = Game.Make("1"), mainTube.OrbGroup2 = Game.Make("2"),
			mainTube.OrbGroup3 = Game.Make("3"), mainTube.OrbGroup4 = Game.Make("4"), mainTube.OrbGroup5 = Game.Make("5") };
		// The x of each way names it and its y is -x, so the checks below can tell which way a
		// group sits on.
		for (int i = 1; i <= 9; i++)
			Game.Make("Way", "Way." + i, i, -i);
		Game.Start();
		Game.Frame();
		// Group 1 is moved off every way before the second frame; the checks expect all five
		// groups on a single way again.
		groups[0].transform.position = new Vector3(0, 0, 0);
		Game.Frame();

		var way = groups[0].transform.position.x;
		Assert.InRange(way, 1, 9);
		Assert.All(groups, g => Assert.Equal((way, -way), (g.transform.position.x, g.transform.position.y)));
		// OrbZFormula: 4.5 * 2 + 4.5 - 0.5 * (10 - 2)
		Assert.All(groups, g => Assert.InRange(g.transform.position.z, -9.5f, 9.5f));
		// Five different z values: no two groups share a place on the way.
		Assert.Equal(5, groups.Select(g => g.transform.position.z).Distinct().Count());
	}

	[Fact]
	public void HudCountsOrbsAndItsButtonPausesTheMusic()
	{
		Game.Hud();
		// Start runs before OnScreen.instance is read, as the test expects it set by then.
		Game.Start();
		var hud = OnScreen.instance;
		hud.Points = 3;
		Game.Frame();
		// Frame empties GUI.drawn before OnGUI, so this is only the current frame's drawing.
		Assert.Equal(new[] { "Orbs 3/50", "[button]" }, GUI.drawn);
		Assert.Equal(0.2f, hud.audio.volume);

		// Mouse y 50 is GUI y 600 - 50 = 550; Fire1 is down for one frame only, so each touch
		// toggles the pause once.
		Game.Command("touch 900 50");
		Assert.True(hud.paused);
		Game.Frame();
		Assert.Contains("Pause", GUI.drawn);
		Assert.Equal(0f, hud.audio.volume);

		Game.Command("touch 900 50");
		Assert.False(hud.paused);
		// pause and resume send OnApplicationPause with true and false to every object.
		Game.Command("pause");
		Assert.True(hud.paused);
		Game.Command("resume");
		Assert.False(hud.paused);
	}

	[Fact]
	public void HudButtonAnswersOnlyAPressThatGoesDownInsideIt()
	{
		Game.Hud();
		Game.Start();
		// GUI y 450 and x 850 are both expected outside the button, so neither touch pauses.
		Game.Command("touch 900 150");
		Game.Command("touch 850 50");
		Assert.False(OnScreen.instance.paused);
		// Held for three frames, but buttonsDown is emptied after the first, so one toggle.
		Game.Command("touch 900 50 3");
		Assert.True(OnScreen.instance.paused);
	}

	// The player of one of the host's levels.
	static T Level<T>(string name) where T : Component
	{
		// Load empties the level, builds the named one and calls Start before the player is looked
		// up.
		Game.Load(name);
		return GameObject.loaded.Find(o => o.name == "Player").GetComponent<T>();
	}

	[Fact]
	public void OldPlayerRunsStepsCountsOrbsAndSlowsToGameOverInATrap()
	{
		var player = Level<OldPlayer>("Classic");
		// Two frames at Vel 0.5 give z 1, and holding the left half moves x by -0.1 a frame; one
		// touch on the right takes 0.1 back.
		Game.Command("touch 100 300 2");
		At(-0.2f, 0, 1, player.transform);
		Game.Command("touch 900 300");
		At(-0.1f, 0, 1.5f, player.transform);

		// No PointOrb exists, so Command makes one before the collision; it is expected moved up
		// to y 100.
		Game.Command("hit PointOrb");
		Assert.Equal(1, OnScreen.instance.Points);
		Assert.Equal(100, GameObject.FindGameObjectWithTag("PointOrb").transform.position.y);

		Game.Command("hit trap");
		// Twelve frames still in Classic, the thirteenth reaches GameOver.
		Game.Command("frames 12");
		Assert.Equal("Classic", Game.level);
		Game.Command("frames 1");
		Assert.Equal("GameOver", Game.level);
	}

	[Fact]
	public void OldPlayerIsPushedBackTurnedAndSetBackByItsColliders()
	{
		var player = Level<OldPlayer>("Classic");
		Game.Command("hit LimiteE");
		Game.Command("hit LimiteE2");
		At(0.3f, 0, 0.3f, player.transform);
		Game.Command("hit LimiteD");
		Game.Command("hit LimiteD2");
		At(0, 0, 0, player.transform);

		Game.Command("hit TurnL");
		Game.Command("frames 1");
		At(-0.5f, 0, 0, player.transform);
		Game.Command("hit TurnR");
		Game.Command("hit TurnR");
		Assert.Equal(90, player.VerticalAxis);
		Game.Command("hit TurnC");
		Assert.Equal(0, player.VerticalAxis);

		Game.Command("hit LineTesterV");
		At(0, 15, 0, player.LowWay.transform);
		At(0, 0, 0, player.HighWay.transform);
		Game.Command("hit LineTesterH");
		At(0, 15, 0, player.HighWay.transform);
		At(0, 0, 0, player.LowWay.transform);

		Game.Command("hit LineTesterV");
		Game.Command("hit TurnL");
		Game.Command("hit Die");
		At(0, 0, 0, player.transform);
		Assert.Equal(0, player.VerticalAxis);
		At(0, 15, 0, player.HighWay.transform);
	}

	[Fact]
	public void OldPlayerSpeedsUpWithPointsAndStandsWhilePaused()
	{
		var player = Level<OldPlayer>("Classic");
		foreach (var (points, vel) in new[] { (10, 0.75f), (20, 1f), (30, 1.25f), (40, 1.5f) })
		{
			OnScreen.instance.Points = points;
			Game.Frame();
			Assert.Equal(vel, player.Vel);
		}
		Game.Command("pause");
		Game.Command("touch 100 300 3");
		// 3.5 is 0.5 + 0.75 + 1 + 1.25 from the four frames before the pause, so the three paused
		// frames add nothing.
		At(0, 0, 3.5f, player.transform);
	}

	[Fact]
	public void PlayerRunsTapsToAWayAndTurns()
	{
		var player = Level<Player>("Tube");
		Game.Command("touch 50 300");
		// Load puts the ways at x -5, 0, 5; a tap on the left moves to -5.
		At(-5, 0, 0.5f, player.transform);
		Game.Command("hit TLeft");
		Game.Command("frames 1");
		At(-5.5f, 0, 0.5f, player.transform);
		Game.Command("hit TRight");
		Game.Command("hit TRight");
		Game.Command("frames 1");
		At(-5, 0, 0.5f, player.transform);
	}

	[Fact]
	public void PlayerTapsOnlyWhereItsWayAllows()
	{
		var player = Level<Player>("Tube");
		// With no speed, only taps move the player.
		player.Vel = 0;
		Game.Command("touch 480 300");
		// Way.1 sits at (-5, 5), so left and up taps are expected to do nothing, while right and
		// down reach (5, -5).
		Game.Command("hit Way.1");
		Game.Command("touch 50 300");
		Game.Command("touch 480 550");
		At(0, 0, 0, player.transform);
		Game.Command("touch 900 300");
		Game.Command("touch 480 50");
		At(5, -5, 0, player.transform);

		// Way.9 sits at (5, -5), the opposite corner, so the allowed taps are reversed.
		Game.Command("hit Way.9");
		Game.Command("touch 900 300");
		Game.Command("touch 480 50");
		At(5, -5, 0, player.transform);
		Game.Command("touch 50 300");
		Game.Command("touch 480 550");
		At(0, 0, 0, player.transform);
	}

	[Fact]
	public void PlayerAxisTurnsAndWrapsAtAFullTurn()
	{
		var player = Level<Player>("Tube");
		player.VerticalAxisSpeed = 100;
		// 100 a frame: 300 after three, and the fourth reaches 400, which wraps to 0.
		Game.Command("frames 3");
		Assert.Equal(300, player.VerticalAxis);
		Game.Command("frames 1");
		Assert.Equal(0, player.VerticalAxis);
		player.VerticalAxisSpeed = -100;
		Game.Command("frames 4");
		Assert.Equal(0, player.VerticalAxis);
	}

	[Fact]
	public void PlayerTurnsAtRandomAsItsLastDrawSays()
	{
		var player = Level<Player>("Tube");
		Game.Frame();
		Assert.InRange(player.randomValue, 0, 1);
		// The turn depends on the value drawn in the last frame, read before the hit.
		var turn = player.randomValue < 1 ? 90 : -90;
		Game.Command("hit Random");
		Assert.Equal(turn, player.VerticalAxis);
		Assert.InRange(player.randomValue, 0, 1);
	}

	[Fact]
	public void PlayerPutsTheTurnPiecesByUnion()
	{
		var player = Level<Player>("Tube");
		// Union1 puts NormalTurn at CollisorPosition (z 20) and InverseTurn at NeutralPosition (y
		// -50); Union2 swaps them.
		Game.Command("hit Union1");
		At(0, 0, 20, player.NormalTurn.transform);
		At(0, -50, 0, player.InverseTurn.transform);
		Game.Command("hit Union2");
		At(0, 0, 20, player.InverseTurn.transform);
		At(0, -50, 0, player.NormalTurn.transform);
	}

	[Fact]
	public void TheHostRunsTheMenuThroughTheTutorialIntoTheTube()
	{
		var output = new StringWriter();
		// 260 frames of 0.02 s pass the splash's five seconds, so the later frames draw the Tube
		// HUD into the second output line.
		Game.Run("Menu", new StringReader("click Play\nframes 260\n"), output);
		Assert.Equal("Tube", Game.level);
		Assert.Contains("gui Orbs 0/50", output.ToString().Split('\n')[1]);
	}
}
