// The Unity player's part for the game's levels, on the stand-in for the Unity engine: it makes each level's
// objects in code (no scene files), calls Start, then each frame Update and OnGUI, hands on the commands read
// from standard input as clicks, touches and collisions, and prints the state after each.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Game
{
	public static string level;

	/// <summary>
	/// With no argument the game starts at the menu.
	/// </summary>
	public static void Main(string[] args) => Run(args.Length > 0 ? args[0] : "Menu", Console.In, Console.Out);

	public static void Run(string firstLevel, TextReader input, TextWriter output)
	{
		Screen.width = 960;
		Screen.height = 600;
		Time.deltaTime = 0.02f;
		Load(firstLevel);
		// Reading stops at the end of the input or once a script has called Application.Quit.
		for (string line; !Application.quitting && (line = input.ReadLine()) != null; )
		{
			if (Command(line))
				output.WriteLine(State());
			else
				Console.Error.WriteLine("unknown command: " + line);
		}
	}

	public static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		var made = new GameObject(name) { tag = tag };
		made.transform.position = new Vector3(x, y, z);
		return made;
	}

	// The HUD of Tube and Classic, with its music and a blank placeholder for the pause texture.
	public static void Hud()
	{
		var hud = Make("HUD");
		var onScreen = hud.AddComponent<OnScreen>();
		onScreen.TexturePause = new Texture2D(64, 64);
		onScreen.PointSkin = new GUIStyle();
		hud.AddComponent<AudioSource>();
	}

	public static void Load(string name)
	{
		// GameObject's constructor adds each new object to loaded, so the old level is dropped
		// first. Otherwise its objects would go on receiving Start and Update.
		GameObject.loaded.Clear();
		GUI.drawn.Clear();
		// Both are set so that Frame sees no load pending.
		level = Application.loadedLevelName = name;
		switch (name)
		{
			case "Menu":
				Make("Play").AddComponent<menu>().Scene = "Tutorial";
				Make("Classic").AddComponent<ChangeScene>().Scene = "Classic";
				Make("Exit").AddComponent<ExitGame>();
				break;
			case "Tutorial":
				Make("Splash").AddComponent<homegame>().scene = "Tube";
				break;
			case "Tube":
				var tube = Make("Tube");
				tube.transform.lossyScale = new Vector3(1, 1, 10);
				var mainTube = tube.AddComponent<MainTube>();
				mainTube.OrbGroup1 = Make("OrbGroup1");
				mainTube.OrbGroup2 = Make("OrbGroup2");
				mainTube.OrbGroup3 = Make("OrbGroup3");
				mainTube.OrbGroup4 = Make("OrbGroup4");
				mainTube.OrbGroup5 = Make("OrbGroup5");
				// A 3 by 3 grid, 5 apart: Way1 at (-5, 5), Way5 at (0, 0), Way9 at (5, -5), tagged
				// Way.1 to Way.9.
				for (int i = 0; i < 9; i++)
					Make("Way" + (i + 1), "Way." + (i + 1), i % 3 * 5 - 5, 5 - i / 3 * 5);
				var player = Make("Player").AddComponent<Player>();
				player.Vel = 0.5f;
				player.NormalTurn = Make("NormalTurn");
				player.InverseTurn = Make("InverseTurn");
				player.CollisorPosition = Make("CollisorPosition", z: 20);
				player.NeutralPosition = Make("NeutralPosition", y: -50);
				Hud();
				break;
			case "Classic":
				Make("Player").AddComponent<OldPlayer>().Vel = 0.5f;
				Make("HighWay", "HighColl", y: 15);
				Make("LowWay", "LowColl");
				Hud();
				break;
			case "GameOver":
				Make("Menu").AddComponent<ChangeScene>().Scene = "Menu";
				break;
			default:
				Console.Error.WriteLine("no level " + name);
				break;
		}
		// This runs only after every object is made, so a Start can find the level's other
		// objects.
		Start();
	}

	public static void Start()
	{
		foreach (var o in GameObject.loaded)
			o.SendMessage("Start");
	}

	// Update on each behaviour, then OnGUI; a level that a script asked for is loaded before the next frame.
	public static void Frame()
	{
		foreach (var o in GameObject.loaded)
			o.SendMessage("Update");
		// Emptied between Update and OnGUI, so State shows only this frame's drawing.
		GUI.drawn.Clear();
		foreach (var o in GameObject.loaded)
			o.SendMessage("OnGUI");
		// A press counts as down for one frame only; the held set keeps it until touch removes it.
		Input.buttonsDown.Clear();
		// The load waits for the end of the frame because Load empties loaded, which the loops
		// above enumerate, and a List throws if changed during a foreach.
		if (Application.loadedLevelName != level)
			Load(Application.loadedLevelName);
	}

	static GameObject Find(string name) => GameObject.loaded.Find(o => o.name == name);

	// frames N, click NAME, touch X Y [N], hit TAG, pause, resume; false for a line that it doesn't know.
	public static bool Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// One frame unless a count is given.
		int frames = 1;
		switch (words.FirstOrDefault())
		{
			case "frames" when words.Length == 2 && int.TryParse(words[1], out frames):
				Run(frames);
				return true;
			// Down, then up, then one frame, so that a level asked for on the click gets loaded.
			case "click" when words.Length == 2 && Find(words[1]) is GameObject clicked:
				clicked.SendMessage("OnMouseDown");
				clicked.SendMessage("OnMouseUp");
				Frame();
				return true;
			case "touch" when words.Length is 3 or 4 && int.TryParse(words[1], out var x) && int.TryParse(words[2], out var y)
					&& (words.Length == 3 || int.TryParse(words[3], out frames)):
				Input.mousePosition = new Vector3(x, y, 0);
				Input.buttons.Add("Fire1");
				Input.buttonsDown.Add("Fire1");
				Run(frames);
				Input.buttons.Remove("Fire1");
				return true;
			// Needs a Player, else the line counts as unknown; no frame runs after the collision.
			case "hit" when words.Length == 2 && Find("Player") is GameObject player:
				// A tag that no object has yet gets a new object of that name and tag, which stays
				// in the level for later hits.
				var other = GameObject.FindGameObjectWithTag(words[1]) ?? Make(words[1], words[1]);
				player.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
				return true;
			case "pause" or "resume" when words.Length == 1:
				foreach (var o in GameObject.loaded)
					o.SendMessage("OnApplicationPause", words[0] == "pause");
				return true;
		}
		return false;
	}

	static void Run(int frames)
	{
		// Stops early once a script quits.
		for (; frames > 0 && !Application.quitting; frames--)
			Frame();
	}

	// The level, the player's position and heading, the orb groups, what OnGUI drew, the music's volume.
	static string State()
	{
		var state = "level " + level;
		var player = Find("Player");
		if (player != null)
			state += " | player " + player.transform.position + " facing " + player.transform.rotation * Vector3.forward;
		var orbs = GameObject.loaded.Where(o => o.name.StartsWith("OrbGroup")).Select(o => o.transform.position);
		if (orbs.Any())
			state += " | orbs " + string.Join(" ", orbs);
		state += " | gui " + string.Join(", ", GUI.drawn);
		// The first AudioSource in load order, which is the HUD's in Tube and Classic.
		var music = GameObject.loaded.Select(o => o.GetComponent<AudioSource>()).FirstOrDefault(a => a != null);
		if (music != null)
			state += FormattableString.Invariant($" | volume {music.volume}");
		return state;
	}
}
