// Stand-in for UnityEngine.Component and Behaviour (Unity engine stand-in): lookups that match
// subclasses, the Unity 4 shortcuts, and enabled with its OnEnable/OnDisable messages.

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject _gameObject;

		internal virtual void Attach(GameObject go)
		{
			_gameObject = go;
		}

		public GameObject gameObject
		{
			get { return _gameObject; }
		}

		public Transform transform
		{
			get { return _gameObject.transform; }
		}

		public override string name
		{
			get { return _gameObject != null ? _gameObject.name : base.name; }
			set
			{
				if (_gameObject != null)
					_gameObject.name = value;
				else
					base.name = value;
			}
		}

		public string tag
		{
			get { return _gameObject.tag; }
			set { _gameObject.tag = value; }
		}

		/// <summary>
		/// This stub compares any string as is; Unity reports an error for a tag that is not
		/// defined.
		/// </summary>
		public bool CompareTag(string value)
		{
			return _gameObject.tag == value;
		}

		public T GetComponent<T>()
		{
			return _gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return _gameObject.GetComponents<T>();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			_gameObject.SendMessage(methodName, value, options);
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public ParticleSystem particleSystem
		{
			get { return GetComponent<ParticleSystem>(); }
		}

		public Rigidbody2D rigidbody2D
		{
			get { return GetComponent<Rigidbody2D>(); }
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awoken;
		internal bool enabledState;
		internal bool started;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (gameObject != null)
					Engine.RefreshBehaviour(this);
			}
		}
	}
}
