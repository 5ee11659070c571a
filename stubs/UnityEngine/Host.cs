// A plain stand-in for the Unity engine, not Unity itself: the engine's frame loop and the host's
// side of it, which the Unity editor and player would otherwise play: building scenes, prefabs, the
// device's input, and what the game shows and plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs frames in Unity's order and lets the host set up scenes, give input and read the results.
	/// </summary>
	public static class Host
	{
		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double until;
			public int frame;
		}

		static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static List<string> drawing = new List<string>();
		static int? pending;
		static double now;
		static int frame;
		internal static string clicked;
		static string click;
		internal static string held;

		/// <summary>
		/// The texts the GUI drew in the last frame, in order.
		/// </summary>
		public static IReadOnlyList<string> Texts { get; private set; } = new List<string>();

		/// <summary>
		/// Every line reported so far: logs, sounds, particles, scene loads and errors.
		/// </summary>
		public static readonly List<string> Reports = new List<string>();

		/// <summary>
		/// Where PlayerPrefs are kept; playerprefs.txt in the current folder unless set.
		/// </summary>
		public static string PrefsFile
		{
			get { return PlayerPrefs.path; }
			set
			{
				PlayerPrefs.path = value;
				PlayerPrefs.values = null;
			}
		}

		/// <summary>
		/// Registers the scenes in build order, each a name and the code that builds it.
		/// </summary>
		public static void Register(params (string name, Action build)[] list)
		{
			scenes.Clear();
			scenes.AddRange(list);
		}

		/// <summary>
		/// Loads a scene now: the old scene's objects go and the new one is built.
		/// </summary>
		public static void Load(int index)
		{
			foreach (GameObject o in objects)
				o.gone = true;
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			touching.Clear();
			pending = null;
			Application.loadedLevel = index;
			scenes[index].build();
			Report("scene: " + scenes[index].name);
		}

		/// <summary>
		/// Keeps an object and its children out of the scene, to be copied in by Instantiate.
		/// </summary>
		public static void Prefab(GameObject root)
		{
			foreach (GameObject o in root.Tree())
				objects.Remove(o);
		}

		/// <summary>
		/// Clicks the GUI button with this caption in the next frame.
		/// </summary>
		public static void Click(string caption)
		{
			click = caption;
		}

		/// <summary>
		/// Holds the repeat button with this caption; null lets go.
		/// </summary>
		public static void Hold(string caption)
		{
			held = caption;
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}

		/// <summary>
		/// One frame: Start for new behaviours, Update, contacts, coroutines, LateUpdate, OnGUI, then
		/// destroys and a pending scene load.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Time.step = Time.timeScale / 60f;
			now += Time.step;
			clicked = click;
			click = null;
			drawing = new List<string>();
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			Each("Update");
			Contacts();
			Resume();
			Each("LateUpdate");
			Each("OnGUI");
			Texts = drawing;
			clicked = null;
			foreach (GameObject o in doomed)
			{
				o.transform.Attach(null);
				foreach (GameObject d in o.Tree().ToList())
				{
					d.gone = true;
					objects.Remove(d);
				}
			}
			doomed.Clear();
			if (pending != null)
				Load(pending.Value);
		}

		internal static void Report(string line)
		{
			Reports.Add(line);
			Console.WriteLine(line);
		}

		internal static void Draw(string text)
		{
			drawing.Add(text);
		}

		internal static void Doom(GameObject o)
		{
			doomed.Add(o);
		}

		internal static int IndexOf(string name)
		{
			return scenes.FindIndex(s => s.name == name);
		}

		internal static void Queue(int index, string name)
		{
			if (index < 0 || index >= scenes.Count)
				Report("error: scene '" + name + "' is not in the build, nothing loaded");
			else
				pending = index;
		}

		internal static List<BoxCollider> Colliders()
		{
			return objects.SelectMany(o => o.components.OfType<BoxCollider>()).ToList();
		}

		/// <summary>
		/// Calls a method by name, private or not, with one argument or none; an exception in it is
		/// reported as an error and the frame goes on, as in Unity.
		/// </summary>
		internal static void Call(Component c, string name, object arg)
		{
			MethodInfo m;
			if (!methods.TryGetValue((c.GetType(), name), out m))
				methods[(c.GetType(), name)] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Report("error: " + e.InnerException);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			if (Step(r))
				routines.Add(r);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
				Call(b, message, null);
		}

		/// <summary>
		/// Finds the pairs of colliders that have just begun to overlap and tells both objects.
		/// </summary>
		static void Contacts()
		{
			List<BoxCollider> boxes = Colliders();
			HashSet<(BoxCollider, BoxCollider)> overlaps = new HashSet<(BoxCollider, BoxCollider)>();
			List<(BoxCollider a, BoxCollider b)> begun = new List<(BoxCollider a, BoxCollider b)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].Overlaps(boxes[j]))
					{
						overlaps.Add((boxes[i], boxes[j]));
						if (!touching.Contains((boxes[i], boxes[j])))
							begun.Add((boxes[i], boxes[j]));
					}
			touching = overlaps;
			foreach ((BoxCollider a, BoxCollider b) in begun)
			{
				bool trigger = a.isTrigger || b.isTrigger;
				Tell(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision());
				Tell(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : new Collision());
			}
		}

		static void Tell(GameObject o, string message, object arg)
		{
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
				Call(b, message, arg);
		}

		/// <summary>
		/// Moves on each coroutine whose wait is over; one whose object is gone ends.
		/// </summary>
		static void Resume()
		{
			foreach (Routine r in routines.ToList())
				if (r.owner.destroyed || r.frame < frame && now + 1e-9 >= r.until && !Step(r))
					routines.Remove(r);
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.steps.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Report("error: " + e);
				return false;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.until = now + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			return true;
		}
	}
}
