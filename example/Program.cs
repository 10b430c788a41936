// The host's part, which Unity plays on a device: builds each scene's objects as the editor would
// have, calls the scripts' messages in Unity's order and feeds them input lines from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Seconds per frame at timeScale 1: 32 frames make one second, and "wait 0.1" runs
	/// Math.Round(3.2) = 3 frames.
	/// </summary>
	const float Step = 1f / 32;
	const string Usage = "usage: click X Y | key Escape|space | touch ID X Y | lift ID | wait SECONDS | crash | target | rpm R | show";
	/// <summary>
	/// Fingers down, by id, at their typed GUI position (origin top left); each is reported every
	/// frame until it is lifted.
	/// </summary>
	static readonly Dictionary<int, Vector2> fingers = new Dictionary<int, Vector2>();
	/// <summary>
	/// A lifted finger is reported once more, as Ended, and then dropped.
	/// </summary>
	static readonly HashSet<int> lifted = new HashSet<int>();
	// Each input line's word and how many numbers or names follow it.
	static readonly Dictionary<string, int> Words = new Dictionary<string, int>
	{
		{ "click", 2 }, { "key", 1 }, { "touch", 3 }, { "lift", 1 }, { "wait", 1 }, { "crash", 0 }, { "target", 0 }, { "rpm", 1 }, { "show", 0 }
	};
	// Where each finger was in the last frame, to tell a new, moved or resting touch.
	static Dictionary<int, Vector2> before = new Dictionary<int, Vector2>();
	/// <summary>
	/// Null in both menus, where Known turns down the car's lines.
	/// </summary>
	public static PlayerCar_Script22 car;

	public static void Main()
	{
		Start(0);
		string line;
		// Ends on Application.Quit or at the end of input.
		while (!Application.quitting && (line = Console.ReadLine()) != null)
			Line(line);
	}

	/// <summary>
	/// A fresh run of the game from the scene at this build index.
	/// </summary>
	public static void Start(int level)
	{
		// Index 0 is "main manu", 1 to 10 are "level1" to "level10", and 11 is "levelmanue";
		// LoadLevel maps a name to its index here.
		Application.levelNames = new[] { "main manu" }.Concat(Enumerable.Range(1, 10).Select(i => "level" + i)).Concat(new[] { "levelmanue" }).ToArray();
		// Static state outlives a run, so it is reset for each Start.
		Time.time = 0;
		Time.timeScale = 1;
		Application.quitting = false;
		Application.loading = null;
		fingers.Clear();
		before.Clear();
		Load(level);
	}

	/// <summary>
	/// Named so that GUI.drawn lines and the tests can tell it apart.
	/// </summary>
	static Texture2D Placeholder(string name)
	{
		return new Texture2D(1, 1) { name = name };
	}

	static void Load(int level)
	{
		// nextLevel -1 means no switch is pending.
		GameObject.sceneObjects.Clear();
		Application.loadedLevel = level;
		Application.nextLevel = -1;
		Time.timeSinceLevelLoad = 0;
		car = null;
		// Made in every scene; it has no scripts, so anything broadcast to it only prints a line.
		new GameObject("alladsCallings");
		if (level == 0)
		{
			var menu = new GameObject("MainMenu");
			menu.AddComponent<AudioSource>();
			var script = menu.AddComponent<MainMenuNew>();
			script.loadingbg = new GameObject("loadingbg");
			script.removeads = new GameObject("removeads");
			script.adsDialogue = Placeholder("adsDialogue");
			script.texture8 = Placeholder("texture8");
			script.texture9 = Placeholder("texture9");
			script.texture10 = Placeholder("texture10");
		}
		else if (level == 11)
		{
			var menu = new GameObject("LevelsMenu");
			menu.AddComponent<AudioSource>();
			menu.AddComponent<LevelsMenuScript>().loadingtex = Placeholder("loadingtex");
			new GameObject("ProgressBar").AddComponent<Renderer>().material = new Material { name = "ProgressBar" };
		}
		else
		{
			// Any index but 0 and 11 builds the same car; first gear's 4.3 is what the tests
			// divide 600 by.
			var carObject = new GameObject("Car");
			carObject.AddComponent<AudioSource>();
			carObject.AddComponent<Rigidbody>();
			car = carObject.AddComponent<PlayerCar_Script22>();
			car.FrontLeftWheel = new GameObject("FrontLeftWheel").AddComponent<WheelCollider>();
			car.FrontRightWheel = new GameObject("FrontRightWheel").AddComponent<WheelCollider>();
			car.GearRatio = new[] { 4.3f, 2.7f, 1.9f, 1.4f, 1.1f, 0.9f };
			car.totaltarget = 3;
			// The crash line hands this object to OnCollisionEnter.
			new GameObject("Wall").tag = "crash";
		}
		// A snapshot: objects made during Awake or Start get neither message.
		var objects = GameObject.sceneObjects.ToList();
		foreach (var o in objects)
		{
			// All objects wake before any Start runs.
			o.SendMessage("Awake");
			o.SendMessage("OnEnable");
		}
		foreach (var o in objects)
			o.SendMessage("Start");
	}

	/// <summary>
	/// One frame: Update, the Invokes and coroutines that are due, OnGUI, then a scene switch.
	/// </summary>
	public static void Frame()
	{
		// Built before lifted fingers are dropped, so each shows once more as Ended; y is flipped
		// because touches count from the bottom left.
		Input.touches = fingers.Select(f => new Touch { fingerId = f.Key, position = new Vector2(f.Value.x, Screen.height - f.Value.y), phase = Phase(f.Key, f.Value) }).ToArray();
		foreach (int id in lifted)
			fingers.Remove(id);
		lifted.Clear();
		// A copy taken after the drop, so a finger touched again after its lift begins anew.
		before = new Dictionary<int, Vector2>(fingers);
		Time.frameCount++;
		// At timeScale 0 time stands still, which holds back due Invokes and coroutines, while
		// frameCount still grows.
		Time.time += Step * Time.timeScale;
		Time.timeSinceLevelLoad += Step * Time.timeScale;
		var objects = GameObject.sceneObjects.Where(o => o.activeSelf).ToList();
		foreach (var o in objects)
			o.SendMessage("Update");
		foreach (var o in objects)
			foreach (var behaviour in o.components.OfType<MonoBehaviour>())
				behaviour.RunDue();
		// Holds only this frame's draws, for Show and the tests.
		GUI.drawn.Clear();
		foreach (var o in objects)
			o.SendMessage("OnGUI");
		// A key or click lasts only for the frame run right after its line.
		Input.keys.Clear();
		Input.click = null;
		var loading = Application.loading;
		// One Step a frame: a load completes after 32 frames, which is one second.
		if (loading != null && (loading.progress = Math.Min(1, loading.progress + Step)) >= 1)
		{
			loading.isDone = true;
			Application.loading = null;
			Application.nextLevel = loading.level;
		}
		// The switch waits until the whole frame has run.
		if (Application.nextLevel >= 0)
			Load(Application.nextLevel);
	}

	/// <summary>
	/// A lift wins even over a new finger; otherwise the phase is Began if the finger was absent
	/// last frame and Stationary if it has not moved. "touch 2 700 200" then "lift 2" gives Began,
	/// then Ended.
	/// </summary>
	static TouchPhase Phase(int id, Vector2 at)
	{
		Vector2 was;
		if (lifted.Contains(id))
			return TouchPhase.Ended;
		if (!before.TryGetValue(id, out was))
			return TouchPhase.Began;
		return was.x == at.x && was.y == at.y ? TouchPhase.Stationary : TouchPhase.Moved;
	}

	/// <summary>
	/// Invariant culture, so "0.1" reads alike on every machine.
	/// </summary>
	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// One input line; each but wait and show runs one frame after it.
	/// </summary>
	public static void Line(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A malformed line prints the usage and runs no frame.
		if (!Known(word))
		{
			Console.WriteLine(Usage);
			return;
		}
		switch (word[0])
		{
			case "click":
				Input.click = new Vector2(Number(word[1]), Number(word[2]));
				break;
			case "key":
				Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), word[1], true));
				break;
			case "touch":
				// The id's fraction is dropped; a known id moves that finger.
				fingers[(int)Number(word[1])] = new Vector2(Number(word[2]), Number(word[3]));
				break;
			case "lift":
				lifted.Add((int)Number(word[1]));
				break;
			case "wait":
				// Seconds round to whole frames, so 0.01 runs none; quitting stops the loop early.
				for (int frames = (int)Math.Round(Number(word[1]) / Step); frames > 0 && !Application.quitting; frames--)
					Frame();
				return;
			case "crash":
				car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("Wall") });
				break;
			case "target":
				PlayerCar_Script22.target++;
				break;
			case "rpm":
				car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = Number(word[1]);
				break;
			case "show":
				// Prints the last frame's draws without running another frame.
				Show();
				return;
		}
		Frame();
	}

	/// <summary>
	/// Whether a line's words are whole: a command with its numbers, and a car for the car's lines.
	/// </summary>
	static bool Known(string[] word)
	{
		int count;
		float number;
		KeyCode key;
		// The count must match: "touch 0 760" has 3 words where 4 are needed.
		if (word.Length == 0 || !Words.TryGetValue(word[0], out count) || word.Length != count + 1)
			return false;
		// Case-insensitive: "space" names KeyCode.Space.
		if (word[0] == "key")
			return Enum.TryParse(word[1], true, out key);
		if (car == null && (word[0] == "crash" || word[0] == "target" || word[0] == "rpm"))
			return false;
		// Every other argument must be a float.
		return word.Skip(1).All(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out number));
	}

	static void Show()
	{
		foreach (string drawn in GUI.drawn)
			Console.WriteLine(drawn);
		if (car != null)
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
				"wheels: motor {0:0.##} steer {1:0.##} brake {2:0.##}; gear {3}; pitch {4:0.##}",
				car.FrontLeftWheel.motorTorque, car.FrontLeftWheel.steerAngle, car.FrontLeftWheel.brakeTorque, car.CurrentGear, car.audio.pitch));
	}
}
