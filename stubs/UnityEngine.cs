// Stand-in for the Unity engine (UnityEngine), which is not on this machine: only the members the
// game's scripts call, plus the few public fields the host (example/) sets to run frames. It draws
// nothing and simulates no physics; what would have an effect outside the game prints one line to
// standard output instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum KeyCode { None, Escape, Space }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum TextAnchor { UpperLeft, MiddleCenter }
	public enum FontStyle { Normal, Bold }
	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public class Object
	{
		public string name;
		public override string ToString() { return name; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored here; Unity makes a texture of that size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Font : Object { }
	public class AudioClip : Object { }
	public class GUISkin : Object { }
	public class GUITexture : Object { }

	public class Material : Object
	{
		public void SetFloat(string property, float value)
		{
			// Prints the value and sets nothing, unlike Unity, which sets the shader property.
			Console.WriteLine("Material " + name + " SetFloat " + property + " " + value.ToString("0.###", CultureInfo.InvariantCulture));
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##},{1:0.##},{2:0.##},{3:0.##})", x, y, width, height);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public static class Mathf
	{
		public static float Abs(float value) { return Math.Abs(value); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480 landscape screen; Unity reports the device's real screen.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class Time
	{
		// Set by the host each frame: scaled time advances by the frame's step times timeScale.
		public static float time;
		public static float timeSinceLevelLoad;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		// This frame's input, set by the host: keys down, a click in GUI coordinates, the fingers.
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector2? click;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// An unknown name gives false here; Unity throws.
		/// </summary>
		public static bool GetKey(string name)
		{
			KeyCode key;
			return Enum.TryParse(name, true, out key) && keys.Contains(key);
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public TextAnchor alignment;
		public Font font;
		public FontStyle fontStyle;

		// A style named by a string is looked up in the skin; none is here, so it is a plain style.
		public static implicit operator GUIStyle(string name) { return new GUIStyle(); }
	}

	public static class GUI
	{
		public static GUISkin skin;
		// What this frame's OnGUI drew, one line a call; the host clears it before the pass.
		public static List<string> drawn = new List<string>();

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add("texture " + position + " " + image);
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			drawn.Add("box " + position + " " + text);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Button(position, text != "" ? text : style.normal.background == null ? "" : style.normal.background.name);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return Button(position, image == null ? "" : image.name);
		}

		// The frame's click goes to the first button under it; it is then used up.
		static bool Button(Rect position, string label)
		{
			drawn.Add("button " + position + " " + label);
			if (Input.click == null || !position.Contains(Input.click.Value))
				return false;
			Input.click = null;
			return true;
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
		public float progress;
		public int level;
	}

	public static class Application
	{
		// The build settings and the loads asked for, set and read by the host.
		public static string[] levelNames = new string[0];
		public static int loadedLevel;
		public static int nextLevel = -1;
		public static AsyncOperation loading;
		public static bool quitting;

		public static string loadedLevelName { get { return levelNames[loadedLevel]; } }

		public static void LoadLevel(string name)
		{
			Console.WriteLine("Application.LoadLevel " + name);
			// A name not in levelNames gives -1, which the host takes as no load; Unity reports an
			// error instead.
			nextLevel = Array.IndexOf(levelNames, name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return LoadLevelAsync(Array.IndexOf(levelNames, name));
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			Console.WriteLine("Application.LoadLevelAsync " + index);
			loading = new AsyncOperation { level = index };
			return loading;
		}

		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			quitting = true;
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			// Reads from a Resources folder beside the program, picks the type by file extension
			// and names the asset by its whole path; Unity loads from the build and names the
			// asset by its file name alone.
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			Object asset = ext == ".wav" ? new AudioClip() : ext == ".ttf" ? (Object)new Font() : new Texture2D(1, 1);
			asset.name = path;
			return asset;
		}
	}

	public static class PlayerPrefs
	{
		public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values = Read();

		static Dictionary<string, int> Read()
		{
			var read = new Dictionary<string, int>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int at = line.LastIndexOf('=');
					if (at > 0)
						read[line.Substring(0, at)] = int.Parse(line.Substring(at + 1), CultureInfo.InvariantCulture);
				}
			return read;
		}

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			// Values stay in memory until Save writes them to the text file, and only ints are
			// kept; Unity also saves on quit.
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public class GameObject : Object
	{
		// The loaded scene's objects: each new object joins it; the host empties it on a scene switch.
		public static List<GameObject> sceneObjects = new List<GameObject>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			sceneObjects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find(string name)
		{
			return sceneObjects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		// Unity's serializer fills a script's style fields before it wakes.
		public T AddComponent<T>() where T : Component, new()
		{
			// Nothing is called on the new component, unlike Unity, which runs Awake as soon as a
			// component is added at play time; here the host sends Awake.
			T component = new T();
			component.gameObject = this;
			foreach (FieldInfo field in typeof(T).GetFields())
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
					field.SetValue(component, new GUIStyle());
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			Console.WriteLine(name + " SetActive " + value);
			activeSelf = value;
		}

		public void SendMessage(string methodName, object value = null)
		{
			// A message that no method takes is dropped silently; Unity's SendMessage by default
			// logs an error when there is no receiver.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Call(methodName, value);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			// Reaches only this object's own scripts and ignores options; Unity also sends to
			// every child.
			Console.WriteLine(name + " BroadcastMessage " + methodName);
			SendMessage(methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.GetComponent<Transform>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
	}

	public class Transform : Component { }
	public class Behaviour : Component { }

	public class Renderer : Component
	{
		public Material material;
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity;
		public float drag;
		public void Sleep() { velocity = new Vector3(); }
	}

	public class WheelCollider : Component
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying;

		void Say(string what, AudioClip played)
		{
			Console.WriteLine(gameObject.name + " AudioSource " + what + (played == null ? "" : " " + played));
		}

		public void Play() { isPlaying = true; Say("Play", clip); }
		public void Stop() { isPlaying = false; Say("Stop", clip); }
		public void PlayOneShot(AudioClip sound) { Say("PlayOneShot", sound); }
		public void PlayDelayed(float delay) { isPlaying = true; Say("PlayDelayed " + delay.ToString(CultureInfo.InvariantCulture), clip); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		// Invokes by method name and coroutines, each due once a later frame has come and scaled
		// time has reached its due time; the host runs the due ones each frame.
		class Pending
		{
			public string method;
			public IEnumerator routine;
			public float due;
			public int frame;
		}

		List<Pending> pending = new List<Pending>();

		/// <summary>
		/// Goes to standard error; Unity writes to its log.
		/// </summary>
		public static void print(object message) { Console.Error.WriteLine(message); }

		public void Invoke(string methodName, float time)
		{
			pending.Add(new Pending { method = methodName, due = Time.time + time, frame = Time.frameCount });
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Resume(routine);
		}

		void Resume(IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			pending.Add(new Pending { routine = routine, due = Time.time + (wait == null ? 0 : wait.seconds), frame = Time.frameCount });
		}

		public void RunDue()
		{
			foreach (Pending due in pending.Where(p => p.frame < Time.frameCount && p.due <= Time.time).ToList())
			{
				pending.Remove(due);
				if (due.routine != null)
					Resume(due.routine);
				else
					Call(due.method, null);
			}
		}

		public void Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}
}
