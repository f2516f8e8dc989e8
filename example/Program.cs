// The example program: it does the host's part for the game. It builds the runner's scene, reads touches from
// standard input (tap X Y, swipe X1 Y1 X2 Y2, wait SECONDS), runs frames of 1/30 s and prints what the player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The step every frame runs here; Wait counts whole frames of it, so 0.1 s is 3 frames.
	/// </summary>
	public const float frame = 1f / 30;

	public static GameObject Make(string name, Transform parent, params Type[] components)
	{
		var go = new GameObject(name);
		// The parent setter keeps world position, so a new object stays at world origin even under
		// a parent that has moved away from it.
		go.transform.parent = parent;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static TextMesh Text(string name, GameObject parent) => Make(name, parent.transform, typeof(TextMesh)).GetComponent<TextMesh>();

	/// <summary>The runner's scene as the game holds it; gives the player's start.</summary>
	public static start Scene()
	{
		// The touch scripts judge heights against this: with 1920, a tap at y 1800 opens the store
		// and one at y 500 starts a run.
		Screen.height = 1920;
		var sky = new[] { new Material { name = "sky1" }, new Material { name = "sky2" }, new Material { name = "sky3" } };
		GameObject cam = Make("cam", null, typeof(Camera), typeof(Animation), typeof(SkyboxRandomizer));
		cam.GetComponent<SkyboxRandomizer>().SkyboxMaterialOne = sky[0];
		cam.GetComponent<SkyboxRandomizer>().SkyboxMaterialTwo = sky[1];
		GameObject player = Make("player", null, typeof(start), typeof(gesturedetection2), typeof(Animation), typeof(AudioSource));
		cam.transform.parent = player.transform;
		GameObject car = Make("car", player.transform, typeof(Animation), typeof(AudioSource), typeof(Collider), typeof(killplayer));
		// Obstacles get the same box, so the car touches one only when their centres are under 4
		// apart in x and z. With lanes 12 apart, other lanes never touch.
		car.GetComponent<Collider>().size = new Vector3(4, 10, 4);
		GameObject bcar = Make("bcar", player.transform, typeof(Animation));
		GameObject plane = Make("plane", cam.transform, typeof(Animation));
		killplayer kill = car.GetComponent<killplayer>();
		kill.cam = cam.transform;
		kill.whale = car.transform;
		kill.bwhale = bcar.transform;
		gesturedetection2 swipes = player.GetComponent<gesturedetection2>();
		swipes.mummy = swipes.whale = car.transform;
		swipes.cam = cam.transform;
		swipes.jumb = new AudioClip { name = "jump" };
		start game = player.GetComponent<start>();
		game.tap = Text("tap", plane);
		game.score = Text("score", plane);
		game.highscore = Text("highscore", plane);
		game.nhs = Text("nhs", plane);
		game.nhs.text = "New Best";
		game.car = car.transform;
		game.bcar = bcar.transform;
		game.plane = plane.transform;
		game.cam = cam.transform;
		(game.mat1, game.mat2, game.mat3) = (sky[0], sky[1], sky[2]);

		obstacle spawner = Make("spawner", null, typeof(obstacle)).GetComponent<obstacle>();
		// Fields o1 to o17 are filled by name, so obstacle must declare each one as a public
		// field. A missing one makes GetField return null and SetValue throw.
		for (int k = 1; k <= 17; k++)
		{
			// Prefab takes each obstacle template out of the running scene, so only its copies
			// update or collide.
			GameObject ob = Engine.Prefab(Make("ob" + k, null, typeof(Collider), typeof(killob)));
			ob.GetComponent<Collider>().size = new Vector3(4, 10, 4);
			ob.GetComponent<killob>().player = player.transform;
			typeof(obstacle).GetField("o" + k).SetValue(spawner, ob.transform);
		}
		// The player is set on the template's ominus, and Instantiate copies field values, so
		// every row copy points at the same player.
		spawner.oo = Engine.Prefab(Make("row", null, typeof(ominus))).transform;
		spawner.oo.gameObject.GetComponent<ominus>().player = player.transform;

		mult terrain = Make("terrain", null, typeof(mult)).GetComponent<mult>();
		var segments = new Transform[3];
		for (int k = 0; k < 3; k++)
		{
			segments[k] = Make("segment" + (k + 1), terrain.transform, typeof(killerrain)).transform;
			segments[k].gameObject.GetComponent<killerrain>().player = player.transform;
		}
		(terrain.t1, terrain.t2, terrain.t3) = (segments[0], segments[1], segments[2]);
		return game;
	}

	public static Touch Touch(TouchPhase phase, float x, float y) => new Touch { phase = phase, position = new Vector2(x, y) };

	/// <summary>A tap or swipe begins at the first point and ends at the last a frame later; a few frames follow, so a lane change lands.</summary>
	public static void Play(params float[] points)
	{
		// A tap passes two numbers, so Began and Ended share one point. A swipe 500 500 200 500
		// begins at (500, 500) and ends at (200, 500) one frame later.
		Engine.Frame(frame, Touch(TouchPhase.Began, points[0], points[1]));
		Engine.Frame(frame, Touch(TouchPhase.Ended, points[points.Length - 2], points[points.Length - 1]));
		Wait(0.1f);
	}

	public static void Wait(float seconds)
	{
		// Rounds to a whole number of frames: 4 s gives 120, under half a frame gives none, and a
		// negative time runs none.
		for (int k = (int)Math.Round(seconds / frame); k > 0; k--) Engine.Frame(frame);
	}

	static void Show(start game)
	{
		var seen = new List<string>();
		foreach (TextMesh t in new[] { game.tap, game.score, game.highscore })
			if (t.active) seen.Add($"{t.name} \"{t.text}\"");
		if (game.nhs.active) seen.Add(game.nhs.text);
		seen.Add("x " + Math.Round(game.transform.position.x, 2).ToString(CultureInfo.InvariantCulture));
		// A Skybox on the first camera wins over the scene's default sky.
		Skybox sky = Camera.main.gameObject.GetComponent<Skybox>();
		seen.Add("sky " + (sky != null ? sky.material : RenderSettings.skybox).name);
		Console.WriteLine(string.Join(" | ", seen));
	}

	public static void Main()
	{
		start game = Scene();
		// One frame first, so each script's Start runs and the menu shows before the first print.
		Engine.Frame(frame);
		Show(game);
		for (string line; (line = Console.ReadLine()) != null;)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				// Numbers are parsed in invariant culture before the command is checked. A bad
				// number, an unknown word or the wrong count of numbers all end in the usage line,
				// and the state is not printed.
				float[] n = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
				if (words.Length == 0) continue;
				else if (words[0] == "wait" && n.Length == 1) Wait(n[0]);
				else if ((words[0] == "tap" && n.Length == 2) || (words[0] == "swipe" && n.Length == 4)) Play(n);
				else throw new FormatException();
				Show(game);
			}
			catch (FormatException)
			{
				Console.WriteLine("use: tap X Y | swipe X1 Y1 X2 Y2 | wait SECONDS");
			}
		}
	}
}
