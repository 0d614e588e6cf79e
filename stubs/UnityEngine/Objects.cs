// A stand-in for the Unity engine, not Unity itself: objects in the loaded scene, their components
// and the messages the engine sends them by name.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		// Copies a GameObject with its components into the scene.
		public static Object Instantiate (Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name) { tag = source.tag, layer = source.layer };
			copy.transform.position = source.transform.position;
			foreach (Component c in source.components) {
				Component clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				clone.started = false;
				copy.components.Add (clone);
			}
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
		}

		public static T[] FindObjectsOfType<T> () where T : Component
		{
			return GameObject.scene.Where (g => !g.destroyed).SelectMany (g => g.components).OfType<T> ().ToArray ();
		}

		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public string name;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		// Joins the loaded scene.
		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return scene.FirstOrDefault (g => !g.destroyed && g.tag == tag);
		}

		public static GameObject FindWithTag (string tag)
		{
			return FindGameObjectWithTag (tag);
		}

		// Calls the method of that name on every script of this object, private ones included,
		// with the value or, where the method takes none, without it.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToArray ()) {
				Call (c, methodName, value);
			}
		}

		internal static void Call (Component c, string methodName, object value)
		{
			MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new [] { value }, null);
			}
		}
	}

	public class Component : Object
	{
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	// A child keeps its offset from its parent, so it moves with it.
	public class Transform : Component
	{
		Vector3 local;
		public Vector3 eulerAngles;

		public Transform parent { get; private set; }

		public Vector3 position {
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}

		public void SetParent (Transform newParent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			parent = newParent;
			if (worldPositionStays) {
				position = world;
			}
		}

		public void Rotate (Vector3 eulers)
		{
			eulerAngles = eulerAngles + eulers;
		}
	}
}
