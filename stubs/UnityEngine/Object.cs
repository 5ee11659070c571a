// A plain stand-in for the Unity engine, not Unity itself: only the members the game's scripts call,
// doing the engine's part for real (objects, components, the scene) so the scripts can run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Base of all that the engine holds; as a bool it is false when null or destroyed.
	/// </summary>
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool destroyed { get { return false; } }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		/// <summary>
		/// Puts a copy of the object, its children and components into the scene at that place, and
		/// returns the copy of what was passed.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.Copy();
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (original is GameObject)
				return copy;
			if (original is Transform)
				return copy.transform;
			return copy.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>
		/// Takes a game object and its children out of the scene at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Host.Doom((GameObject)obj);
		}
	}

	/// <summary>
	/// An object in the scene: a name, a tag, a transform and its components.
	/// </summary>
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool gone;

		/// <summary>
		/// Makes an object in the scene, as the editor or the host does.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add(this);
		}

		public Transform transform { get; }

		public GameObject gameObject { get { return this; } }

		internal override bool destroyed { get { return gone; } }

		/// <summary>
		/// The first object in the scene with that name, or null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal T Get<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// This object and all below it.
		/// </summary>
		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name) { tag = tag };
			copy.transform.local = transform.local;
			copy.transform.rotation = transform.rotation;
			foreach (Component c in components)
			{
				Component part = c.Copy();
				part.gameObject = copy;
				copy.components.Add(part);
			}
			foreach (Transform t in transform.children)
				t.gameObject.Copy().transform.Attach(copy.transform);
			return copy;
		}
	}

	/// <summary>
	/// A part of a game object.
	/// </summary>
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		/// <summary>
		/// The AudioSource on the same object.
		/// </summary>
		public AudioSource audio { get { return gameObject.Get<AudioSource>(); } }

		internal override bool destroyed { get { return gameObject.gone; } }

		/// <summary>
		/// Calls the named method, even a private one, on every component of the object.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in gameObject.components.ToList())
				Host.Call(c, methodName, null);
		}

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	/// <summary>
	/// Where an object stands. A child keeps its offset from its parent; the parent's rotation is not
	/// applied to it.
	/// </summary>
	public sealed class Transform : Component
	{
		internal Vector3 local;
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;
		Quaternion rot = Quaternion.identity;

		public Vector3 position
		{
			get { return up is null ? local : up.position + local; }
			set { local = up is null ? value : value + up.position * -1f; }
		}

		public Quaternion rotation { get { return rot; } set { rot = value.Normalized(); } }

		/// <summary>
		/// Setting it keeps the object where it stands.
		/// </summary>
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 where = position;
				Attach(value);
				position = where;
			}
		}

		/// <summary>
		/// Moves the object along its own axes.
		/// </summary>
		public void Translate(Vector3 translation)
		{
			position = position + rot.Rotate(translation);
		}

		internal void Attach(Transform newParent)
		{
			up?.children.Remove(this);
			up = newParent;
			newParent?.children.Add(this);
		}
	}

	/// <summary>
	/// A script: the engine calls its Start, Update, LateUpdate, OnGUI, OnCollisionEnter and
	/// OnTriggerEnter by name.
	/// </summary>
	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}
}
