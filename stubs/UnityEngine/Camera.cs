// Stand-in for UnityEngine.Camera (Unity engine stand-in): Camera.main and the world, screen and
// viewport conversions of an orthographic camera over Screen's pixels; it also sends
// OnBecameVisible/OnBecameInvisible to objects with a Renderer as they enter and leave its view.
// Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>
		/// Only an orthographic camera is modelled here: the conversions ignore perspective and
		/// rect, unlike Unity, where both change the result.
		/// </summary>
		public float orthographicSize = 540f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		static readonly HashSet<Renderer> visible = new HashSet<Renderer>();

		static Camera cached;

		public static Camera main
		{
			get
			{
				if (cached != null && cached.enabled && cached.gameObject.activeInHierarchy && cached.gameObject.tag == "MainCamera")
					return cached;
				cached = null;
				foreach (GameObject go in Engine.objects)
					if (go.activeInHierarchy && go.tag == "MainCamera")
						foreach (Component c in go.components)
							if (c is Camera cam && cam.enabled && !cam.destroyed)
								return cached = cam;
				return null;
			}
		}

		/// <summary>
		/// This stub always uses the full screen; Unity narrows it to the camera's rect.
		/// </summary>
		public int pixelWidth
		{
			get { return Screen.width; }
		}

		public int pixelHeight
		{
			get { return Screen.height; }
		}

		float aspect
		{
			get { return (float)pixelWidth / pixelHeight; }
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfH = orthographicSize;
			return new Vector3(0.5f + local.x / (2f * halfH * aspect), 0.5f + local.y / (2f * halfH), local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfH = orthographicSize;
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * halfH * aspect, (position.y - 0.5f) * 2f * halfH, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
		}

		internal static void Reset()
		{
			cached = null;
			visible.Clear();
		}

		/// <summary>Sends the visibility messages: a renderer is visible while its object's position is in view.</summary>
		internal static void UpdateVisibility()
		{
			Camera cam = main;
			foreach (GameObject go in Engine.objects.ToArray())
				foreach (Component c in go.components.ToArray())
				{
					Renderer r = c as Renderer;
					if (r == null)
						continue;
					bool now = false;
					if (cam != null && go.activeInHierarchy && r.enabled && !r.destroyed)
					{
						Vector3 v = cam.WorldToViewportPoint(go.transform.position);
						now = v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f;
					}
					if (now == visible.Contains(r))
						continue;
					if (now)
						visible.Add(r);
					else
						visible.Remove(r);
					if (go.activeInHierarchy || !now)
						go.SendMessage(now ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
				}
			visible.RemoveWhere(r => r.destroyed);
		}
	}

	public class Renderer : Behaviour
	{
		public Material[] materials = new Material[] { new Material() };

		public Material material
		{
			get { return materials.Length > 0 ? materials[0] : null; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		/// <summary>
		/// This stub drops positions, widths and colors; Unity stores them on the line.
		/// </summary>
		public void SetPosition(int index, Vector3 position)
		{
		}

		public void SetWidth(float start, float end)
		{
		}

		public void SetColors(Color start, Color end)
		{
		}
	}

	public class TrailRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public Texture mainTexture = new Texture();
		public Vector2 mainTextureOffset;

		public void SetColor(string propertyName, Color color)
		{
		}
	}

	public class Texture : Object
	{
		/// <summary>
		/// Both stay 0 in this stub; Unity gives the texture's size.
		/// </summary>
		public int width { get; }
		public int height { get; }
	}

	public class ParticleSystem : Component
	{
		bool paused;

		public bool isPaused
		{
			get { return paused; }
		}

		public void Play(bool withChildren = true)
		{
			paused = false;
		}

		public void Pause(bool withChildren = true)
		{
			paused = true;
		}

		public void Stop()
		{
			paused = false;
		}

		public void Simulate(float t, bool withChildren, bool restart)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		[SerializeField]
		float _volume = 1f;
		public bool loop;
		bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		/// <summary>Kept between 0 and 1, as Unity does.</summary>
		public float volume
		{
			get { return _volume; }
			set { _volume = Mathf.Clamp01(value); }
		}

		public void Play()
		{
			// Here isPlaying stays true until Stop or Pause, even after the clip's end; Unity
			// clears it when a non-looping clip finishes.
			playing = clip != null;
		}

		public void Stop()
		{
			playing = false;
		}

		public void Pause()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public static class Gizmos
	{
		public static Color color { set { } }

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}

	public class AndroidJavaObject
	{
		public T GetStatic<T>(string fieldName)
		{
			// Every call throws in this stub; in Unity on Android it reaches the Java side.
			throw new System.NotSupportedException("Android is not here");
		}

		public void CallStatic(string methodName, params object[] args)
		{
			throw new System.NotSupportedException("Android is not here");
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			throw new System.NotSupportedException("Android is not here");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}
}

// The scripts import these two namespaces and take nothing from them; a type in each makes them exist.
namespace UnityEngine.UI
{
	internal static class Namespace
	{
	}
}

namespace UnityEngine.SceneManagement
{
	internal static class Namespace
	{
	}
}
