// Stand-in for Unity's 2D physics (Unity engine stand-in): enabled BoxCollider2Ds on active objects
// that overlap raise OnTriggerEnter2D, then OnTriggerStay2D each frame, on both objects (every collider
// acts as a trigger on a kinematic body); Physics2D.Raycast hits boxes on the layers of its mask.
// 3D BoxColliders that come to overlap raise OnTriggerEnter on both objects, in the same way.
// 3D raycasts, Rigidbody2D forces and collisions stay inert.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D
	{
		Impulse
	}

	public struct LayerMask
	{
		int mask;

		public int value
		{
			get { return mask; }
		}

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask m;
			m.mask = intVal;
			return m;
		}
	}

	public class Collider2D : Behaviour
	{
		internal virtual bool GetBounds(out Vector2 min, out Vector2 max)
		{
			min = max = transform.position;
			return false;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public Vector2 center;

		/// <summary>The box in world space, following the object's position, rotation and scale.</summary>
		internal override bool GetBounds(out Vector2 min, out Vector2 max)
		{
			Transform t = transform;
			min = new Vector2(float.MaxValue, float.MaxValue);
			max = new Vector2(float.MinValue, float.MinValue);
			// Like the 3D box, a rotated box becomes the axis-aligned rectangle around its four
			// corners. Overlaps and ray hits in the gaps outside the rotated shape therefore count
			// here, which Unity's oriented box would not.
			for (int i = 0; i < 4; i++)
			{
				Vector3 corner = new Vector3(center.x + size.x * ((i & 1) == 0 ? -0.5f : 0.5f), center.y + size.y * ((i & 2) == 0 ? -0.5f : 0.5f), 0f);
				Vector3 w = t.TransformPoint(corner);
				min = new Vector2(Mathf.Min(min.x, w.x), Mathf.Min(min.y, w.y));
				max = new Vector2(Mathf.Max(max.x, w.x), Mathf.Max(max.y, w.y));
			}
			return true;
		}
	}

	public class Rigidbody2D : Component
	{
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
		}

		public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode)
		{
		}

		public void AddTorque(float torque, ForceMode2D mode)
		{
		}

		/// <summary>
		/// Sleep and WakeUp do nothing in this stub. In Unity, they change whether the body is
		/// simulated.
		/// </summary>
		public void Sleep()
		{
		}

		public void WakeUp()
		{
		}
	}

	public struct RaycastHit2D
	{
		public Vector2 point { get; set; }
		public float distance { get; set; }
		public Collider2D collider { get; set; }

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}

	public static class Physics2D
	{
		static HashSet<long> touching = new HashSet<long>();

		struct Box
		{
			public Collider2D collider;
			public Vector2 min, max;
		}

		static List<Box> ActiveBoxes()
		{
			List<Box> boxes = new List<Box>();
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					Collider2D col = c as Collider2D;
					Box b;
					if (col != null && col.enabled && !col.destroyed && col.GetBounds(out b.min, out b.max))
					{
						b.collider = col;
						boxes.Add(b);
					}
				}
			}
			return boxes;
		}

		static bool Related(Transform a, Transform b)
		{
			for (Transform t = a; t != null; t = t._parent)
				if (t == (object)b)
					return true;
			for (Transform t = b; t != null; t = t._parent)
				if (t == (object)a)
					return true;
			return false;
		}

		internal static void Reset()
		{
			touching = new HashSet<long>();
		}

		/// <summary>A collider that goes inactive or is disabled loses its contacts, as in Unity: it meets
		/// them again with OnTriggerEnter2D.</summary>
		internal static void Forget(Collider2D c)
		{
			long h = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(c);
			touching.RemoveWhere(k => k >> 32 == h || (k & 0xffffffffL) == h);
		}

		/// <summary>Finds the overlapping pairs and sends the trigger messages; run once a frame before Update.</summary>
		internal static void Simulate()
		{
			List<Box> boxes = ActiveBoxes();
			boxes.Sort((a, b) => a.min.x.CompareTo(b.min.x));
			HashSet<long> now = new HashSet<long>();
			List<KeyValuePair<Collider2D, Collider2D>> found = new List<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count && boxes[j].min.x <= boxes[i].max.x; j++)
				{
					Box a = boxes[i], b = boxes[j];
					if (a.min.y > b.max.y || b.min.y > a.max.y || a.collider.gameObject == b.collider.gameObject)
						continue;
					if (Related(a.collider.transform, b.collider.transform))
						continue;
					long key = PairKey(a.collider, b.collider);
					now.Add(key);
					found.Add(new KeyValuePair<Collider2D, Collider2D>(a.collider, b.collider));
				}
			// When a pair stops overlapping, its key just drops out of touching and no
			// OnTriggerExit2D is sent. Unity raises that message on both objects.
			HashSet<long> before = touching;
			touching = now;
			foreach (KeyValuePair<Collider2D, Collider2D> p in found)
			{
				string message = before.Contains(PairKey(p.Key, p.Value)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				Send(p.Key, p.Value, message);
				Send(p.Value, p.Key, message);
			}
		}

		internal static long PairKey(Behaviour a, Behaviour b)
		{
			long x = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a);
			long y = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(b);
			return x < y ? (x << 32) | y : (y << 32) | x;
		}

		internal static void Send(Behaviour self, Behaviour other, string message)
		{
			if (self.destroyed || other.destroyed || !self.enabled || !other.enabled || !self.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy)
				return;
			// Only enabled MonoBehaviours receive the trigger message here. Unity also sends
			// trigger messages to disabled MonoBehaviours, so that they can enable themselves in
			// response.
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour mb && mb.enabledState)
					Engine.Call(c, message, other);
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D best = new RaycastHit2D();
			float bestT = float.MaxValue;
			Vector2 d = direction.normalized;
			foreach (Box b in ActiveBoxes())
			{
				if ((layerMask & (1 << b.collider.gameObject.layer)) == 0)
					continue;
				float t0 = 0f, t1 = distance;
				if (!Slab(origin.x, d.x, b.min.x, b.max.x, ref t0, ref t1) || !Slab(origin.y, d.y, b.min.y, b.max.y, ref t0, ref t1))
					continue;
				if (t0 < bestT)
				{
					bestT = t0;
					best.collider = b.collider;
					best.distance = t0;
					best.point = origin + d * t0;
				}
			}
			return best;
		}

		static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
		{
			if (Mathf.Abs(d) < 1e-8f)
				return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			if (a > b)
			{
				float tmp = a;
				a = b;
				b = tmp;
			}
			t0 = Mathf.Max(t0, a);
			t1 = Mathf.Min(t1, b);
			return t0 <= t1;
		}
	}

	public class Collider : Behaviour
	{
		internal virtual bool GetBounds(out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		/// <summary>The box in world space, following the object's position, rotation and scale.</summary>
		internal override bool GetBounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			// The box becomes the axis-aligned box around its eight rotated corners. A rotated 3D
			// box therefore overlaps over a larger volume than in Unity.
			for (int i = 0; i < 8; i++)
			{
				Vector3 w = transform.TransformPoint(center + Vector3.Scale(size, new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f)));
				min = new Vector3(Mathf.Min(min.x, w.x), Mathf.Min(min.y, w.y), Mathf.Min(min.z, w.z));
				max = new Vector3(Mathf.Max(max.x, w.x), Mathf.Max(max.y, w.y), Mathf.Max(max.z, w.z));
			}
			return true;
		}
	}

	public class Collision
	{
	}

	public struct RaycastHit
	{
		public Vector3 point { get; }
		public Transform transform { get; }
	}

	public static class Physics
	{
		static HashSet<long> touching = new HashSet<long>();

		internal static void Reset()
		{
			touching = new HashSet<long>();
		}

		/// <summary>Sends OnTriggerEnter to both objects of each pair of 3D boxes that overlap now and did
		/// not the frame before; run once a frame before Update.</summary>
		internal static void Simulate()
		{
			List<Collider> boxes = new List<Collider>();
			List<Vector3[]> bounds = new List<Vector3[]>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
					{
						Vector3 min, max;
						if (c is Collider col && col.enabled && !col.destroyed && col.GetBounds(out min, out max))
						{
							boxes.Add(col);
							bounds.Add(new[] { min, max });
						}
					}
			HashSet<long> now = new HashSet<long>();
			List<Collider[]> entered = new List<Collider[]>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Vector3 a0 = bounds[i][0], a1 = bounds[i][1], b0 = bounds[j][0], b1 = bounds[j][1];
					if (boxes[i].gameObject == boxes[j].gameObject || a0.x > b1.x || b0.x > a1.x || a0.y > b1.y || b0.y > a1.y || a0.z > b1.z || b0.z > a1.z)
						continue;
					long key = Physics2D.PairKey(boxes[i], boxes[j]);
					now.Add(key);
					if (!touching.Contains(key))
						entered.Add(new[] { boxes[i], boxes[j] });
				}
			touching = now;
			foreach (Collider[] p in entered)
			{
				Physics2D.Send(p[0], p[1], "OnTriggerEnter");
				Physics2D.Send(p[1], p[0], "OnTriggerEnter");
			}
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}
}
