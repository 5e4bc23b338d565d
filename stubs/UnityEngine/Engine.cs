// A plain stand-in of the Unity engine: the scene, the frame loop the host runs, time and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// What the host (the Unity player's part) calls: it builds scenes, runs frames and hears what the game asks for.
	public static class Engine
	{
		public static string[] Levels = new string[0];
		public static Action<string> Build = name => { };
		public static Action<string> Host = message => { };
		const float FrameTime = 1 / 60f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		internal static string pendingLevel;
		static bool building;
		static int frame;

		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; }
		internal class Invoke { public MonoBehaviour owner; public string method; public float next, rate; }

		// The scene's active objects, and those of them at the top level.
		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => g.activeInHierarchy).ToList(); } }
		public static IEnumerable<GameObject> Roots { get { return Objects.Where(g => g.transform.parent == null); } }

		// Takes an object the host has built out of the scene, as a prefab is.
		public static void Prefab(GameObject prefab)
		{
			Leave(prefab);
		}

		public static void Load(string level)
		{
			foreach (GameObject g in objects) g.inScene = false;
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			LeanTween.tweens.Clear();
			Application.loadedLevelName = level;
			Application.loadedLevel = Array.IndexOf(Levels, level);
			Host("level loaded: " + level);
			building = true;
			Build(level);
			building = false;
			foreach (GameObject g in objects.ToList()) if (g.activeInHierarchy && !g.awake) Wake(g);
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Physics.Step();
			foreach (MonoBehaviour b in Active<MonoBehaviour>())
			{
				if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
				if (b.gameObject.activeInHierarchy) Send(b, "Update");
			}
			foreach (Routine r in routines.ToList())
				if (Running(r.owner) && r.frame < frame && r.until <= Time.time) { routines.Remove(r); Step(r); }
			foreach (Invoke i in invokes.ToList())
				if (Running(i.owner) && i.next <= Time.time) { i.next += i.rate; Send(i.owner, i.method); }
			LeanTween.Update();
			foreach (MonoBehaviour b in Active<MonoBehaviour>()) Send(b, "LateUpdate");
			if (GUI.click != null) Gui();
			GUI.draws.Clear();
			Gui();
			Input.EndFrame();
			foreach (GameObject g in destroyed) Leave(g);
			destroyed.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void Gui()
		{
			foreach (MonoBehaviour b in Active<MonoBehaviour>())
			{
				GUI.matrix = Matrix4x4.identity;
				GUI.color = Color.white;
				Send(b, "OnGUI");
			}
			GUI.click = null;
		}

		// The components of a type on the scene's active objects.
		internal static List<T> Active<T>() where T : Component
		{
			return Objects.SelectMany(g => g.components.OfType<T>()).ToList();
		}

		static bool Running(MonoBehaviour b) { return b.gameObject.inScene && b.gameObject.activeInHierarchy; }

		static void Leave(GameObject root)
		{
			foreach (GameObject g in root.Hierarchy()) { g.inScene = false; objects.Remove(g); }
		}

		internal static void Enter(GameObject root)
		{
			foreach (GameObject g in root.Hierarchy()) { g.inScene = true; objects.Add(g); }
			if (!building && root.activeInHierarchy) Wake(root);
		}

		// Awake (once) and OnEnable for an object that has become active in the scene, and its active children.
		internal static void Wake(GameObject root)
		{
			if (!root.inScene || building) return;
			foreach (GameObject g in root.Hierarchy().ToList())
			{
				if (!g.activeInHierarchy) continue;
				bool first = !g.awake;
				g.awake = true;
				foreach (Component c in g.components.ToList()) { if (first) Send(c, "Awake"); Send(c, "OnEnable"); }
			}
		}

		// A deactivated object's coroutines end, as Unity's do.
		internal static void Sleep()
		{
			routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext()) return;
			r.frame = frame;
			r.until = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			routines.Add(r);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				if (m != null) return m;
			}
			return null;
		}

		// Calls a message by name whatever its access; one that returns IEnumerator runs as a coroutine.
		internal static void Send(Component c, string message, params object[] args)
		{
			MethodInfo m = Method(c.GetType(), message);
			if (m == null || m.GetParameters().Length != args.Length) return;
			object result = m.Invoke(c, args);
			if (result is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void LoadLevel(int index) { LoadLevel(Engine.Levels[index]); }
		public static void OpenURL(string url) { Engine.Host("url opened: " + url); }
		public static void Quit() { Engine.Host("quit"); }
	}
}
