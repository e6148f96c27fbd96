// A stand-in for Unity's engine: objects, game objects and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public override string ToString ()
		{
			return name + " (" + GetType ().Name + ")";
		}

		public static Object Instantiate (Object original)
		{
			return World.Instantiate (original, null, null);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return World.Instantiate (original, position, rotation);
		}

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0f);
		}

		public static void Destroy (Object obj, float t)
		{
			World.Destroy (obj, t);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public class ScriptableObject : Object
	{
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool inWorld;
		internal bool keepOnLoad;

		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			Attach (new Transform ());
			World.Register (this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }

		internal Component Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component c = Attach ((Component)Activator.CreateInstance (type, true));
			if (inWorld)
				World.Awaken (c);
			return c;
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c))
					return c;
			return null;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof(T));
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			T[] all = GetComponentsInChildren<T> ();
			return all.Length > 0 ? all[0] : null;
		}

		// The object's own components first, then each child's, depth first.
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (GameObject go in transform.Tree ())
				foreach (Component c in go.components)
					if (c is T t)
						found.Add (t);
			return found.ToArray ();
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject go in World.objects)
				if (go.name == name && !go.destroyed)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return World.objects.FindAll (go => go.tag == tag && !go.destroyed).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUIText guiText { get { return gameObject.guiText; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			return gameObject.GetComponentsInChildren<T> ();
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		// Switching a script off in the level sends it OnDisable.
		public bool enabled {
			get { return on; }
			set {
				bool was = on;
				on = value;
				if (was && !value && this is MonoBehaviour && gameObject.inWorld)
					World.Send (this, "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return World.StartCoroutine (this, routine);
		}

		public void StopAllCoroutines ()
		{
			World.coroutines.RemoveAll (c => c.owner == this);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wakeAt;
		internal int frame;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}
}
