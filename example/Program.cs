// The start: does the Unity player's part for the game's scripts. It builds each scene's objects in code,
// runs frames of the Unity stand-in, feeds it typed input and prints what the screen shows.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class UnityPlayer
{
	/// <summary>
	/// A scene's index is its place here: Engine.Load stores it as Application.loadedLevel and
	/// LoadLevel(int) looks names up by it, so Menu is 0 and Survival 3.
	/// </summary>
	public static readonly string[] Levels = { "Menu", "ModeSelectin", "Standard", "Survival" };
	// The centre lane of the coins and the nitro, where the player's car starts.
	const float Lane = -57.45959f;
	/// <summary>
	/// Start place of both pyramids and the nitro: the centre lane, 1000 units behind z 0, where
	/// the cars and the first track stand.
	/// </summary>
	static readonly Vector3 Away = new Vector3(Lane, 0.2726088f, -1000);
	static TextWriter output;

	public static void Main()
	{
		PlayerPrefs.FilePath = "playerprefs.txt";
		Open(Console.Out);
		bool quit = false;
		// Added after Open, which assigns Host outright; each message is still printed, and a quit
		// message from Application.Quit ends the read loop after the current command.
		Engine.Host += message => quit |= message == "quit";
		string line;
		while (!quit && (line = Console.ReadLine()) != null) Execute(line);
	}

	// Starts in the menu on a 1280x720 screen; what the game tells the host is written to the output.
	public static void Open(TextWriter writer)
	{
		output = writer;
		Engine.Levels = Levels;
		Engine.Build = Build;
		Engine.Host = writer.WriteLine;
		// Load calls Build, so Levels and Build must be set first; the menu's objects wake only
		// after Build returns.
		Engine.Load("Menu");
	}

	// One typed command; X and Y are screen pixels from the top-left.
	public static void Execute(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Invariant culture, so 0.5 parses in any locale; a missing or malformed argument throws,
		// and nothing here catches it.
		float F(int i) { return float.Parse(w[i], System.Globalization.CultureInfo.InvariantCulture); }
		switch (w.Length == 0 ? "" : w[0])
		{
			case "": break;
			case "frames": for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame(); break;
			case "click": GUI.Click(new Vector2(F(1), F(2))); Engine.Frame(); break;
			// Touch positions count from the bottom-left, so Y is flipped: Y 100 on the 720-pixel
			// screen becomes 620; the touch is Began during this frame and Stationary after it.
			case "touch": Input.Press(new Vector2(F(1), Screen.height - F(2))); Engine.Frame(); break;
			case "release": Input.Release(); Engine.Frame(); break;
			// Runs no frame; any word but down releases the key, and a name KeyCode lacks makes
			// Enum.Parse throw.
			case "key": if (w[2] == "down") Input.keys.Add(Enum.Parse<KeyCode>(w[1])); else Input.keys.Remove(Enum.Parse<KeyCode>(w[1])); break;
			case "axis": Input.axes[w[1]] = F(2); break;
			case "tilt": Input.acceleration = new Vector3(F(1), 0, 0); break;
			case "load":
				// Set before loading so the new scene's scripts find this car by name; without a
				// car name, the previous choice stays.
				if (w.Length > 2) GameControl.PlayerCar = w[2];
				// Loads at once, not at a frame's end as Application.LoadLevel does.
				Engine.Load(w[1]);
				break;
			case "screen":
				// Only the last GUI pass's draws, since each frame clears and redoes them; texts
				// follow, named as parent/name.
				foreach (Draw d in GUI.draws)
					output.WriteLine(d.kind + " " + d.rect + " angle " + d.angle.ToString("0.#") + (d.texture == null ? "" : " " + d.texture) + (string.IsNullOrEmpty(d.text) ? "" : " \"" + d.text + "\""));
				foreach (Text t in Engine.Objects.Select(g => g.GetComponent<Text>()).Where(t => t != null))
					output.WriteLine("text " + t.transform.parent.name + "/" + t.name + " \"" + t.text + "\"");
				break;
			case "objects":
				foreach (GameObject g in Engine.Roots)
				{
					var on = Engine.Objects.Where(o => Root(o) == g && o.GetComponent<Renderer>() != null && o.GetComponent<Renderer>().enabled);
					output.WriteLine(g.name + " " + g.transform.position + (on.Any() ? " renderers on: " + string.Join(", ", on.Select(o => o.name)) : ""));
				}
				break;
			default: output.WriteLine("commands: frames N, click X Y, touch X Y, release, key W down|up, axis Horizontal V, tilt X, load SCENE [CAR], screen, objects"); break;
		}
	}

	static GameObject Root(GameObject g) { return g.transform.parent == null ? g : Root(g.transform.parent.gameObject); }

	// A scene object at a position, or at an offset from its parent.
	static GameObject Make(string name, Vector3 position, GameObject parent = null)
	{
		var g = new GameObject(name);
		// Parent first, so the position set next is stored as an offset from it; the given offset
		// is in world axes, never turned by the parent's rotation.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = parent == null ? position : parent.transform.position + position;
		return g;
	}

	static void Box(GameObject g, Vector3 size, Vector3 center)
	{
		var box = g.AddComponent<BoxCollider>();
		box.size = size;
		box.center = center;
	}

	/// <summary>
	/// Engine.Load runs this while building, so nothing made here wakes before it returns.
	/// </summary>
	static void Build(string level)
	{
		if (level == "Menu")
		{
			GameObject menu = Make("MainMenu", Vector3.zero);
			menu.AddComponent<AudioSource>();
			menu.AddComponent<MainMenuScript>().btn_click = new AudioClip("btn_click");
		}
		else if (level == "ModeSelectin")
			output.WriteLine("ModeSelectin: its script is not in the sources; pick the mode and car: load Standard|Survival [FerrariEnzo|Murcilago|RoadStream]");
		else
			Race();
	}

	static void Race()
	{
		Make("Controller", Vector3.zero).AddComponent<GameGUI>();
		// CameraSmoothFollow's wanted place for a car at (Lane, 0.3, 0) facing +z is 10 behind and
		// 5 up, (Lane, 5.3, -10), so the camera starts 0.3 off it.
		Make("Camera", new Vector3(Lane, 5, -10)).AddComponent<CameraSmoothFollow>();
		GameObject canvas = Make("Canvas", Vector3.zero);
		Make("CrossingScore", Vector3.zero, canvas).AddComponent<Text>();
		Make("ExplosionScore", Vector3.zero, canvas).AddComponent<Text>();
		// Laid in the order SetTracks moves them on: TrackDesert, TrackGrass, then Trackcity.
		string[] tracks = { "TrackDesert", "TrackGrass", "Trackcity" };
		// Tracks lie end to end at z 0, 2556 and 5112, each holding Colliders/RoadCollider at its
		// own place.
		for (int i = 0; i < tracks.Length; i++)
			Make("RoadCollider", Vector3.zero, Make("Colliders", Vector3.zero, Make(tracks[i], new Vector3(Lane, 0, i * 2556))));
		// No parent, so x is absolute: walls at -80 and -25, 1e7 long, bracket the centre lane
		// near -57.46.
		Box(Make("SideCollider1", new Vector3(-80, 0, 0)), new Vector3(2, 10, 1e7f), Vector3.zero);
		Box(Make("SideCollider2", new Vector3(-25, 0, 0)), new Vector3(2, 10, 1e7f), Vector3.zero);
		Make("CoinPyramid", Away);
		GameObject pyramid = Make("Pyramid", Away);
		// Six coins: row 0 at x offsets -1.5, 0 and 1.5; row 1 at -0.75 and 0.75 with z 3; row 2
		// at 0 with z 6.
		for (int row = 0; row < 3; row++)
			for (int k = 0; k < 3 - row; k++)
			{
				GameObject coin = Make("Coin", new Vector3(1.5f * k - 0.75f * (2 - row), 0, 3 * row), pyramid);
				coin.AddComponent<CoinCollisionDetection>();
				coin.AddComponent<Renderer>();
				Box(coin, new Vector3(1, 1, 1), Vector3.zero);
			}
		GameObject nitro = Make("Nitro", Away);
		nitro.AddComponent<NitroBoost>();
		nitro.AddComponent<Renderer>();

		GameObject explosion = Make("Explosion", Vector3.zero);
		explosion.AddComponent<Renderer>();
		GameObject blast = Make("ExplosionSound", Vector3.zero);
		blast.AddComponent<AudioSource>();
		Transform car1 = Traffic("Car1Model", typeof(Car1AIScript), explosion, blast);
		Transform car2 = Traffic("Car2Model", typeof(Car2AIScript), explosion, blast);
		Transform truck = Traffic("TruckModel", typeof(TruckAIScript), explosion, blast);
		// The explosion and its sound, already given to each traffic prefab, leave the scene here,
		// so they get no messages and serve only to be copied.
		Engine.Prefab(explosion);
		Engine.Prefab(blast);

		var gas = Make("RacePedal", Vector3.zero).AddComponent<GUITexture>();
		gas.pixelInset = new Rect(1100, 60, 128, 128);
		var brake = Make("BrakePedal", Vector3.zero).AddComponent<GUITexture>();
		var hitText = Make("HitCarText", Vector3.zero).AddComponent<GUITexture>();
		GameObject hitCar2 = Make("hitCar2", Vector3.zero);
		// All three cars stand at one start; the camera follows, and coins count hits from, only
		// the one named by GameControl.PlayerCar, and every car shares the pedals, hit text and
		// traffic prefabs.
		foreach (string name in new[] { "FerrariEnzo", "Murcilago", "RoadStream" })
		{
			GameObject car = Make(name, new Vector3(Lane, 0.3f, 0));
			car.AddComponent<Rigidbody>().mass = 8;
			car.AddComponent<AudioSource>();
			Box(car, new Vector3(2, 1.5f, 4.5f), new Vector3(0, 0.75f, 0));
			var script = car.AddComponent<PlayerCar_Script>();
			WheelCollider Wheel(string wheel, float x, float z)
			{
				var collider = Make(wheel, new Vector3(x, 0, z), car).AddComponent<WheelCollider>();
				collider.radius = 0.4f;
				return collider;
			}
			script.FrontRightWheel = Wheel("FrontRightWheel", 1, 1.5f);
			script.FrontLeftWheel = Wheel("FrontLeftWheel", -1, 1.5f);
			script.BackLeftWheel = Wheel("BackLeftWheel", -1, -1.5f);
			script.BackRightWheel = Wheel("BackRightWheel", 1, -1.5f);
			script.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
			script.carBody = Make("Body", Vector3.zero, car).transform;
			Make("NosBoost", Vector3.zero, car).AddComponent<Renderer>();
			script.au_bikeSound = new AudioClip("engine");
			script.au_crashSound = new AudioClip("crash");
			script.RacePedal = gas;
			script.BrakePedal = brake;
			script.HitCarText = hitText;
			script.hitCar2 = hitCar2;
			script.Car1Model = car1;
			script.Car2Model = car2;
			script.TruckModel = truck;
		}
	}

	// A traffic prefab: body box, indicators, the rear and front colliders Collider2 and Collider1, and its AI.
	static Transform Traffic(string name, Type ai, GameObject explosion, GameObject blast)
	{
		GameObject car = Make(name, Vector3.zero);
		Box(car, new Vector3(2.4f, 4, 6), new Vector3(0, 2, 0));
		Make("IndicatorRight", new Vector3(1, 1, -3), car).AddComponent<Renderer>();
		Make("IndicatorLeft", new Vector3(-1, 1, -3), car).AddComponent<Renderer>();
		car.AddComponent<Animation>();
		Box(Make("Collider1", new Vector3(0, 0, 4.5f), car), new Vector3(1.6f, 4, 3), new Vector3(0, 2, 0));
		Box(Make("Collider2", new Vector3(0, 0, -4.5f), car), new Vector3(1.6f, 4, 3), new Vector3(0, 2, 0));
		// Cast to Car2AIScript, so ai must be it or a subclass such as Car1AIScript or
		// TruckAIScript.
		var script = (Car2AIScript)car.AddComponent(ai);
		script.ThisCar = Make("ThisCar", Vector3.zero, car);
		script.explosivePrefab = explosion;
		script.ExplosionSound = blast;
		// The twelve explosion markers on the body, set as the inspector sets them.
		string[] parts = { "leftPos", "rightPos", "enginePos", "trunkPos" };
		Vector3[] places = { new Vector3(-1.2f, 1, 0), new Vector3(1.2f, 1, 0), new Vector3(0, 1, 2.5f), new Vector3(0, 1, -2.5f) };
		// Fields leftPos1 to trunkPos3 are set by name, so each must be a public field of
		// Car2AIScript; height rises 0.5 per number, so enginePos2 sits at (0, 2, 2.5) from
		// ThisCar.
		for (int p = 0; p < parts.Length; p++)
			for (int i = 1; i <= 3; i++)
				typeof(Car2AIScript).GetField(parts[p] + i).SetValue(script, Make(parts[p] + i, places[p] + new Vector3(0, 0.5f * i, 0), script.ThisCar));
		// Takes the whole car out of the scene; the transform returned is the model the player
		// cars receive.
		Engine.Prefab(car);
		return car.transform;
	}
}
