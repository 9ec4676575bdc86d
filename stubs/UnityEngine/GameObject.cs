// Stand-in for UnityEngine.GameObject (Unity engine stand-in): components, active state that reaches
// the children, tags, layers, Find and SendMessage by method name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inWorld;
		internal bool persistent;
		internal bool activeState;
		bool _activeSelf = true;
		Transform _transform;

		/// <summary>
		/// Any string can be stored in this stub's tag field. Unity throws when a tag is assigned
		/// that is not defined in the tag manager.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inWorld)
		{
			this.name = name;
			_transform = new Transform();
			_transform.Attach(this);
			components.Add(_transform);
			if (inWorld)
				Engine.AddToWorld(this);
		}

		public Transform transform
		{
			get { return _transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return _activeSelf; }
		}

		public bool activeInHierarchy
		{
			get { return activeState && !destroyed; }
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
				return;
			_activeSelf = value;
			Engine.RefreshActive(this);
		}

		internal void SetActiveSilently(bool value)
		{
			_activeSelf = value;
		}

		internal bool ComputeActive()
		{
			if (!inWorld || destroyed || !_activeSelf)
				return false;
			Transform p = _transform.parent;
			return p == null || p.gameObject.activeState;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			Engine.AddComponentToWorld(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T t)
					return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T t)
					list.Add(t);
			return list.ToArray();
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour && !c.destroyed)
						received |= Engine.Call(c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public Collider2D collider2D
		{
			get { return GetComponent<Collider2D>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				if (name.Contains("/"))
				{
					if (go.transform.parent == null)
					{
						Transform t = go.transform.Find(name);
						if (t != null && t.gameObject.activeInHierarchy)
							return t.gameObject;
					}
				}
				else if (go.name == name)
					return go;
			}
			return null;
		}

		/// <summary>
		/// In this stub, a tag that is not defined gives an empty array, or null from
		/// FindGameObjectWithTag. Unity throws a UnityException for an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy && go.tag == tag)
					found.Add(go);
			return found.ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
	}
}
