// Stand-in for Unity's engine (UnityEngine), not Unity itself: objects, components and
// transforms, kept just far enough for the game's scripts to run in a console.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) { return Engine.Copy((GameObject)original, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = Engine.Copy((GameObject)original, null);
			go.transform.position = position;
			return go;
		}

		public static void Destroy(Object o) { Engine.Destroy(o); }
		public static void Destroy(Object o, float delay) { Engine.Run(null, Engine.Later(delay, o), false); }
		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).keep = true; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool live, keep;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool live)
		{
			this.name = name;
			this.live = live;
			transform = new Transform { gameObject = this };
			if (live) Engine.objects.Add(this);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in comps) if (c is T t) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			comps.Add(c);
			if (live) Engine.Added(c);
			return c;
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			var found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : class
		{
			foreach (Component c in comps) if (c is T t) found.Add(t);
			foreach (Transform child in transform.children) child.gameObject.Collect(found);
		}

		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }

		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in comps.ToArray()) if (c is MonoBehaviour) received |= Engine.Call(c, method, value);
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + method + " has no receiver!");
		}

		public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.Find(o => o.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = gameObject.GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }

		internal Component Clone(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour m) m.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine, false); }
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>Positions add up along the parents; rotation and the parents' scale are left out.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return _parent is null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent is null ? value : value - _parent.position; }
		}

		/// <summary>Keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 at = position;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = at;
			}
		}

		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
	}
}
