/*
 * Plays the whole scene from Program.Scene with taps, swipes and waits, and checks the menu, a
 * run's score and speed, death and the saved best, lanes, obstacle rows and terrain segments.
 * GameTest gives each test a fresh launch: its constructor resets the engine and the scripts'
 * shared static fields. Menu builds the scene and runs its first frame. Copies counts live clones
 * by name. MoveTo jumps the player to a distance, so far rows and segments come without long
 * waits.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine and the scripts keep static state: each test starts from a new launch.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		// xUnit builds a new instance for each test, so this reset runs before every test.
		Engine.Reset();
		start.state = start.step = start.terrainPick = start.i = 0;
		start.speed = 0;
		gesturedetection2.lane = obstacle.rows = mult.copies = 0;
	}

	/// <summary>
	/// Templates made with Prefab are outside Engine.objects, so only live copies count. The prefix
	/// ob picks the obstacle copies but not the row(Clone) copies.
	/// </summary>
	protected static GameObject[] Copies(string prefix) => Engine.objects.Where(go => go.name.StartsWith(prefix) && go.name.EndsWith("(Clone)")).ToArray();

	/// <summary>The whale game's scene after its first frame, on the menu.</summary>
	protected static start Menu()
	{
		start game = Program.Scene();
		Engine.Frame(Program.frame);
		return game;
	}

	/// <summary>
	/// Keeps the lane (x) and sets the distance (z) at once.
	/// </summary>
	protected static void MoveTo(start game, float z) => game.transform.position = new Vector3(game.transform.position.x, -10, z);
}

public class WhaleGameTests : GameTest
{
	[Fact]
	public void Menu_shows_tap_to_play_the_saved_best_and_one_of_three_skies()
	{
		PlayerPrefs.SetInt("Ghs", 42);
		start game = Menu();
		Assert.Equal("Tap To Play", game.tap.text);
		Assert.Equal("HighScore : 42", game.highscore.text);
		Assert.False(game.score.active);
		Assert.Contains(RenderSettings.skybox, new[] { game.mat1, game.mat2, game.mat3 });
		Assert.Equal(30, start.speed);
	}

	[Fact]
	public void A_low_tap_starts_the_run_and_a_top_third_tap_opens_the_store_instead()
	{
		var output = new StringWriter();
		// OpenURL prints the link to standard output, so capturing it shows which store page a tap
		// opened.
		Console.SetOut(output);
		start game = Menu();
		// Of a 1920 high screen, a tap at y 1800 opens the store and leaves the menu, while y 500
		// starts the run.
		Program.Play(500, 1800);
		Assert.Equal("market://details?id=YOUR_APP_ID", output.ToString().Trim());
		Assert.Equal(0, start.state);
		Program.Play(500, 500);
		Assert.Equal(1, start.state);
		Assert.True(game.score.active);
		// After a death, the same top tap opens the other link and the game stays in state 2.
		start.state = start.step = 2;
		Program.Play(500, 1800);
		Assert.EndsWith("YOUR_OTHER_APP_ID", output.ToString().Trim());
		Assert.Equal(2, start.state);
	}

	[Fact]
	public void The_score_is_the_distance_and_speed_rises_by_one_a_new_hundred_up_to_60()
	{
		start game = Menu();
		Program.Play(500, 500);
		Program.Wait(4);
		Assert.Equal("Score: " + (int)game.transform.position.z, game.score.text);
		Assert.Equal(31, start.speed);
		// Jumping to z 450 raises speed from 31 to 32 only, not to 34. At 60, a new hundred leaves
		// it at 60.
		MoveTo(game, 450);
		Program.Wait(0.1f);
		Assert.Equal(32, start.speed);
		start.speed = 60;
		MoveTo(game, 1000);
		Program.Wait(0.1f);
		Assert.Equal(60, start.speed);
	}

	[Fact]
	public void Hitting_an_obstacle_saves_only_a_new_best_and_home_goes_back_to_the_menu()
	{
		PlayerPrefs.SetInt("Ghs", 100);
		start game = Menu();
		Program.Play(500, 500);
		// The first obstacle row stands at z 200, so the run ends just before it and the best
		// lands between 190 and 200, above the saved 100.
		Program.Wait(8);
		int best = PlayerPrefs.GetInt("Ghs", 0);
		Assert.InRange(best, 190, 200);
		Assert.Equal(" score : " + best, game.highscore.text);
		Assert.Equal("Home", game.tap.text);
		Assert.True(game.nhs.active);
		Assert.False(game.score.active);
		Program.Play(500, 500);
		Assert.Equal("HighScore : " + best, game.highscore.text);
		Assert.Equal("Tap To Play", game.tap.text);
		// A second run ends at the same row without beating the best, so New Best stays hidden and
		// the saved value is unchanged.
		Program.Play(500, 500);
		Program.Wait(8);
		Assert.Equal(" score : " + best, game.highscore.text);
		Assert.False(game.nhs.active);
		Assert.Equal(best, PlayerPrefs.GetInt("Ghs", 0));
	}

	[Fact]
	public void Swipes_change_lane_within_three_lanes_dive_and_duck_and_short_ones_or_those_outside_a_run_do_nothing()
	{
		start game = Menu();
		// A swipe on the menu moves nothing. Then two left swipes from 0 reach -12 and stop there,
		// a 50-pixel swipe is too short, and three right swipes end at 12.
		Program.Play(500, 1800, 800, 1800);
		Assert.Equal(0, game.transform.position.x);
		Program.Play(500, 500);
		Program.Play(500, 500, 200, 500);
		Program.Play(500, 500, 200, 500);
		Assert.Equal(-12, game.transform.position.x);
		Program.Play(500, 500, 550, 500);
		Assert.Equal(-12, game.transform.position.x);
		Program.Play(500, 500, 800, 500);
		Program.Play(500, 500, 800, 500);
		Program.Play(500, 500, 800, 500);
		Assert.Equal(12, game.transform.position.x);

		Engine.Frame(Program.frame, Program.Touch(TouchPhase.Began, 500, 500));
		Engine.Frame(Program.frame, Program.Touch(TouchPhase.Ended, 500, 800));
		float swiped = Time.time;
		Assert.True(game.animation.IsPlaying("dive"));
		// Up to 1000 frames wait for the player's sound. It must start between 1.8 s and one frame
		// more after the swipe with rising y.
		for (int k = 0; k < 1000 && !game.audio.isPlaying; k++) Engine.Frame(Program.frame);
		Assert.InRange(Time.time - swiped, 1.8f, 1.8f + Program.frame);
		Program.Play(500, 800, 500, 500);
		Assert.True(game.animation.IsPlaying("down"));
	}

	[Fact]
	public void Obstacles_come_in_four_rows_of_three_lanes_one_more_as_a_row_falls_40_behind_and_go_on_reset()
	{
		start game = Menu();
		Program.Play(500, 500);
		Assert.Equal(new float[] { 200, 350, 500, 650 }, Copies("row").Select(r => r.transform.position.z));
		Assert.Equal(12, Copies("ob").Length);
		Assert.Equal(new float[] { -12, 0, 12 }, Copies("ob").Select(o => o.transform.position.x).Distinct().OrderBy(x => x));
		// At z 238 the first row, at 200, is 38 behind, so four rows remain. At 241 it is 41
		// behind and goes, and a new row comes 150 past the last, at 800.
		MoveTo(game, 238);
		Engine.Frame(Program.frame);
		Assert.Equal(4, Copies("row").Length);
		MoveTo(game, 241);
		Program.Wait(0.1f);
		Assert.Equal(new float[] { 350, 500, 650, 800 }, Copies("row").Select(r => r.transform.position.z));
		start.state = 0;
		Engine.Frame(Program.frame);
		Assert.Empty(Copies("row"));
		Assert.Empty(Copies("ob"));
	}

	[Fact]
	public void Terrain_copies_the_picked_segment_every_300_as_older_ones_fall_320_behind_and_clears_them_on_reset()
	{
		start game = Menu();
		// With terrainPick 7, the second segment is the one copied, as the next asserts check.
		start.terrainPick = 7;
		Program.Play(500, 500);
		mult terrain = Engine.objects.Single(go => go.name == "terrain").GetComponent<mult>();
		Assert.True(terrain.t2.active);
		Assert.False(terrain.t1.active);
		Assert.Equal(new float[] { 300 }, Copies("segment2").Select(s => s.transform.position.z));
		// At 321 the template at 0 is over 320 behind: it is switched off but kept, and a copy
		// comes at 600. At 621 the copy at 300 goes and one at 900 comes.
		MoveTo(game, 321);
		Program.Wait(0.1f);
		Assert.False(terrain.t2.active);
		Assert.Contains(terrain.t2.gameObject, Engine.objects);
		Assert.Equal(new float[] { 300, 600 }, Copies("segment2").Select(s => s.transform.position.z));
		MoveTo(game, 621);
		Program.Wait(0.1f);
		Assert.Equal(new float[] { 600, 900 }, Copies("segment2").Select(s => s.transform.position.z));
		start.state = 0;
		Engine.Frame(Program.frame);
		Assert.Empty(Copies("segment"));
	}

	[Fact]
	public void The_whale_dies_at_once_on_a_collider_named_ob_and_not_on_another()
	{
		start game = Menu();
		Program.Play(500, 500);
		// Each collider sits on the car for one frame: rock leaves state 1, and ob99 ends the run
		// at once.
		foreach (string name in new[] { "rock", "ob99" })
		{
			GameObject thing = Program.Make(name, null, typeof(Collider));
			thing.GetComponent<Collider>().size = Vector3.one;
			thing.transform.position = game.car.position;
			Engine.Frame(Program.frame);
			Assert.Equal(name == "rock" ? 1 : 2, start.state);
		}
		Assert.Equal(2, start.step);
		Assert.Equal(0, start.speed);
		Assert.True(game.bcar.animation.IsPlaying("die"));
	}
}
