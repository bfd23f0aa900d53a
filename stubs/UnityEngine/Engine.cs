// Stands in for the Unity engine (UnityEngine): its main loop, levels, time, input, preferences and log.
// Engine is the host's side of it: the host registers a builder for each level and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wakeAt;
			public int frame;
		}

		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool quit;
		internal static bool awake;
		internal static string pendingLevel;
		static float time;
		static int frame;
		static List<Routine> routines = new List<Routine>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		public static void Run(float seconds)
		{
			// Every frame is a fixed 0.02 seconds, unlike Unity's measured frame time, so "wait 1"
			// runs 50 frames.
			for (int n = (int)Math.Round(seconds / 0.02f); n > 0; n--)
				Frame();
		}

		// What the player does in a frame (input) reaches the scripts after the Starts, before the Updates.
		public static void Frame(Action input = null)
		{
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (b.enabled && !b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Send(b, "Start");
				}
			if (input != null)
				input();
			Physics();
			Each("Update");
			foreach (Routine r in routines.ToArray())
				if (r.frame < frame && r.wakeAt <= time)
					Step(r);
			Each("LateUpdate");
			if (pendingLevel != null)
				Load();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.enabled && b.started && b.gameObject.activeInHierarchy)
					Send(b, message);
		}

		public static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
		}

		static void Load()
		{
			string level = pendingLevel;
			pendingLevel = null;
			objects.Clear();
			routines.Clear();
			touching.Clear();
			awake = false;
			levels[level]();
			Application.loadedLevelName = level;
			awake = true;
			foreach (GameObject o in objects.ToArray())
				if (o.transform.parent == null && o.activeSelf)
					Wake(o);
		}

		internal static IEnumerable<GameObject> Tree(GameObject o)
		{
			yield return o;
			foreach (Transform child in o.transform.children.ToArray())
				foreach (GameObject d in Tree(child.gameObject))
					yield return d;
		}

		// Awake once, then OnEnable each time the object becomes active.
		internal static void Wake(GameObject root)
		{
			foreach (GameObject o in Tree(root).ToList())
			{
				if (o.live || !o.activeInHierarchy)
					continue;
				o.live = true;
				foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>())
				{
					if (!b.awoken)
					{
						b.awoken = true;
						Send(b, "Awake");
					}
					if (b.enabled)
						Send(b, "OnEnable");
				}
			}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			return type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		// Calls a message if the behaviour has it; what it throws is printed, as on Unity's console.
		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), message);
			if (m == null)
				return;
			try
			{
				m.Invoke(b, args.Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			bool more = false;
			try
			{
				more = r.owner.gameObject.activeInHierarchy && r.steps.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.wakeAt = time + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
		}

		// OnTriggerEnter goes to a trigger's behaviours on the first frame that another collider overlaps it.
		static void Physics()
		{
			// Only box colliders are tested, axis-aligned and ignoring rotation and scale. No
			// Rigidbody is needed, unlike Unity, which sends trigger messages only when one of the
			// pair has one. Only OnTriggerEnter is sent, never OnTriggerStay or OnTriggerExit.
			List<BoxCollider> boxes = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider>()).Where(c => c != null).ToList();
			foreach (BoxCollider trigger in boxes.Where(c => c.isTrigger))
				foreach (BoxCollider other in boxes)
				{
					Tuple<Collider, Collider> pair = Tuple.Create<Collider, Collider>(trigger, other);
					if (other == trigger || !Overlap(trigger, other))
						touching.Remove(pair);
					else if (touching.Add(pair))
						foreach (MonoBehaviour b in trigger.gameObject.GetComponents<MonoBehaviour>())
							Send(b, "OnTriggerEnter", other);
				}
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 d = a.transform.position - b.transform.position;
			return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y && Math.Abs(d.z) * 2 < a.size.z + b.size.z;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			if (Engine.levels.ContainsKey(name))
				Engine.pendingLevel = name;
			else
				Console.Error.WriteLine("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		public static void OpenURL(string url)
		{
			// Prints the address instead of opening it in a browser as Unity does.
			Console.WriteLine("Opening " + url);
		}

		public static void Quit()
		{
			// Only raises the flag that the host's loop checks; Unity closes the player.
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1f;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only, so values are lost when the program ends, unlike Unity, which saves
		/// them.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}
}
