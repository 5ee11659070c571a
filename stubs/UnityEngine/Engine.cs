// A plain stand-in for the Unity engine, not Unity itself: time, input, physics queries, scenes,
// saved values, the console, sound and particles, as far as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Frame time: one fixed step of 1/60 s, scaled by timeScale as it stood when the frame began.
	/// </summary>
	public static class Time
	{
		internal static float step = 1f / 60f;

		public static float timeScale = 1f;

		public static float deltaTime { get { return step; } }
	}

	/// <summary>
	/// The device's input.
	/// </summary>
	public static class Input
	{
		/// <summary>
		/// The device tilt, set by the host.
		/// </summary>
		public static Vector3 acceleration;
	}

	/// <summary>
	/// A box collider's base: a trigger is met but not bumped into.
	/// </summary>
	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>
	/// An axis-aligned box of the given size around its object's position.
	/// </summary>
	public sealed class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2f < size.x + other.size.x
				&& Math.Abs(a.y - b.y) * 2f < size.y + other.size.y
				&& Math.Abs(a.z - b.z) * 2f < size.z + other.size.z;
		}

		/// <summary>
		/// How far along the ray it enters the box, or -1 when it misses or starts inside.
		/// </summary>
		internal float Entry(Vector3 origin, Vector3 direction)
		{
			Vector3 c = transform.position;
			float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z };
			float[] d = { direction.x, direction.y, direction.z };
			float[] half = { size.x / 2f, size.y / 2f, size.z / 2f };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0f)
				{
					if (Math.Abs(o[i]) >= half[i])
						return -1f;
					continue;
				}
				float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0f ? near : -1f;
		}
	}

	/// <summary>
	/// A contact between two solid colliders; the scripts read nothing of it.
	/// </summary>
	public sealed class Collision
	{
	}

	/// <summary>
	/// What a ray met.
	/// </summary>
	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	/// <summary>
	/// Queries on the colliders in the scene.
	/// </summary>
	public static class Physics
	{
		/// <summary>
		/// The nearest collider, triggers too, that the ray meets within distance, skipping one that
		/// it starts inside.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			foreach (BoxCollider c in Host.Colliders())
			{
				float t = c.Entry(origin, direction);
				if (t >= 0f && t <= distance)
				{
					distance = t;
					hitInfo.collider = c;
				}
			}
			return !(hitInfo.collider is null);
		}
	}

	/// <summary>
	/// Scene loading. A load takes effect at the end of the frame.
	/// </summary>
	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name)
		{
			Host.Queue(Host.IndexOf(name), name);
		}

		public static void LoadLevel(int index)
		{
			Host.Queue(index, index.ToString());
		}
	}

	/// <summary>
	/// Saved whole numbers, kept as key=value lines in a text file.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static string path = "playerprefs.txt";
		internal static Dictionary<string, int> values;

		public static int GetInt(string key)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(path, Values().Select(p => p.Key + "=" + p.Value));
		}

		static Dictionary<string, int> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, int>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						int i = line.IndexOf('=');
						if (i > 0)
							values[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
					}
			}
			return values;
		}
	}

	/// <summary>
	/// The console.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Report("log: " + message);
		}
	}

	/// <summary>
	/// Makes a coroutine wait that much scaled time.
	/// </summary>
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A particle effect; playing it is reported with its object's name.
	/// </summary>
	public sealed class ParticleSystem : Component
	{
		public void Play(bool withChildren)
		{
			Host.Report("particles: " + name);
			if (withChildren)
				foreach (Transform t in transform.children.ToList())
					t.gameObject.Get<ParticleSystem>()?.Play(true);
		}
	}

	/// <summary>
	/// A sound, known by its name.
	/// </summary>
	public sealed class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// Plays sounds; each is reported with its clip's name.
	/// </summary>
	public sealed class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Host.Report("sound: " + clip.name);
		}
	}
}
