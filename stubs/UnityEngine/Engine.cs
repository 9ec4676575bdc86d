// The Unity engine stand-in's frame loop: what Unity does between the game's scripts. The host and the
// tests drive it with Step/Run, set keys on Input, build scenes with RegisterScene and clear it with Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		static string pendingScene;
		static AsyncOperation pendingOperation;
		static float pendingReadyTime;

		/// <summary>How long an asynchronous scene load takes before the new scene replaces the old one.</summary>
		public static float AsyncLoadSeconds = 2f;

		/// <summary>Where the stand-in writes what happens: Debug.Log lines, scene loads, the movie.</summary>
		public static Action<string> Output = Console.WriteLine;

		/// <summary>Exceptions thrown by the game's scripts; Unity logs them and goes on with the frame.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>The first scene asked for that no one registered (it is not shipped), or null.</summary>
		public static string MissingScene { get; private set; }

		internal class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public float time;
			public float rate;
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>Runs one frame: input edges, 2D and 3D triggers, Start, Update, Invoke, coroutines, LateUpdate,
		/// visibility, then the end of the frame (destroys and scene loads).</summary>
		public static void Step()
		{
			Time.Advance();
			Input.NextFrame();
			Physics2D.Simulate();
			Physics.Simulate();
			RunStarts();
			// This stub never sends FixedUpdate, and Update and LateUpdate run in the order the
			// behaviours joined the list. Unity also calls FixedUpdate and follows the Script
			// Execution Order settings.
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b.enabledState && !b.destroyed)
					Call(b, "Update", null);
			RunInvokes();
			RunCoroutines();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b.enabledState && !b.destroyed)
					Call(b, "LateUpdate", null);
			Camera.UpdateVisibility();
			EndOfFrame();
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
				Step();
		}

		public static void RunSeconds(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end - 1e-4f)
				Step();
		}

		/// <summary>Steps until the condition holds; false if it did not within maxFrames.</summary>
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (condition())
					return true;
				Step();
			}
			return condition();
		}

		/// <summary>Clears the world, the clock, the scenes and the input, as a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				MarkDestroyed(go);
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			scenes.Clear();
			pendingScene = null;
			pendingOperation = null;
			MissingScene = null;
			Exceptions.Clear();
			Application.Reset();
			Time.Reset();
			Input.Reset();
			Resources.Reset();
			Screen.Reset();
			Camera.Reset();
			Physics2D.Reset();
			Physics.Reset();
			// This stub uses a fixed seed of 0, so every run after Reset gets the same random
			// sequence; Unity starts from a different seed on each launch.
			Random.InitState(0);
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 8; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (!b.started && b.enabledState && !b.destroyed)
					{
						b.started = true;
						any = true;
						Call(b, "Start", null);
					}
				if (!any)
					return;
			}
		}

		// ---- world membership and active state ----

		internal static void AddToWorld(GameObject go)
		{
			go.inWorld = true;
			objects.Add(go);
			go.activeState = go.ComputeActive();
		}

		internal static void AddComponentToWorld(Component c)
		{
			if (!c.gameObject.inWorld)
				return;
			if (c is MonoBehaviour mb)
				behaviours.Add(mb);
			if (c is Behaviour b)
				RefreshBehaviour(b);
		}

		/// <summary>Recomputes the active state of an object and its children, sending Awake, OnEnable and
		/// OnDisable as Unity does and stopping the coroutines of what goes inactive.</summary>
		internal static void RefreshActive(GameObject go)
		{
			if (go == null || go.destroyed)
				return;
			bool now = go.ComputeActive();
			if (now != go.activeState)
			{
				go.activeState = now;
				foreach (Component c in go.components.ToArray())
					if (c is Behaviour b && !c.destroyed)
						RefreshBehaviour(b);
				if (!now)
					StopCoroutinesOf(go);
			}
			foreach (Transform child in go.transform.children.ToArray())
				RefreshActive(child.gameObject);
		}

		internal static void RefreshBehaviour(Behaviour b)
		{
			GameObject go = b.gameObject;
			if (!go.inWorld || b.destroyed)
				return;
			if (go.activeState && !b.awoken)
			{
				b.awoken = true;
				if (b is MonoBehaviour)
					Call(b, "Awake", null);
			}
			bool want = b.awoken && b.enabled && go.activeState && !b.destroyed;
			if (want == b.enabledState)
				return;
			b.enabledState = want;
			if (!want && b is Collider2D c)
				Physics2D.Forget(c);
			if (b is MonoBehaviour)
				Call(b, want ? "OnEnable" : "OnDisable", null);
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> entry in destroyQueue.ToArray())
				if (entry.Value <= Time.time + 1e-4f)
				{
					destroyQueue.Remove(entry);
					DestroyNow(entry.Key);
				}
			if (pendingScene != null && Time.time >= pendingReadyTime - 1e-4f)
			{
				string name = pendingScene;
				AsyncOperation op = pendingOperation;
				pendingScene = null;
				pendingOperation = null;
				LoadScene(name);
				if (op != null)
					op.done = true;
			}
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(o => o.destroyed);
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj))
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				// as Unity: every script in the tree is disabled, then each gets OnDestroy, then all go
				List<Component> all = new List<Component>();
				Collect(go, all);
				foreach (Component c in all)
					Disable(c);
				foreach (Component c in all)
					DestroyComponent(c);
				if (go.transform._parent != null)
					go.transform._parent.children.Remove(go.transform);
				foreach (Component c in all)
				{
					c.destroyed = true;
					c.gameObject.destroyed = true;
					c.gameObject.activeState = false;
				}
				return;
			}
			if (obj is Component comp && !(obj is Transform))
			{
				Disable(comp);
				DestroyComponent(comp);
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		static void Collect(GameObject go, List<Component> all)
		{
			all.AddRange(go.components);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, all);
		}

		static void Disable(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.enabledState)
			{
				b.enabledState = false;
				if (b is MonoBehaviour)
					Call(b, "OnDisable", null);
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c is Behaviour b && b.awoken && b is MonoBehaviour)
				Call(b, "OnDestroy", null);
			if (c is MonoBehaviour mb)
			{
				StopCoroutines(mb, null, null);
				CancelInvoke(mb);
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			go.activeState = false;
			foreach (Component c in go.components)
				c.destroyed = true;
		}

		// ---- scenes ----

		internal static void RequestScene(string name, AsyncOperation op)
		{
			if (pendingScene == null)
			{
				pendingScene = name;
				pendingOperation = op;
				pendingReadyTime = op != null ? Time.time + AsyncLoadSeconds : 0f;
			}
		}

		static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.persistent)
					DestroyNow(go);
			destroyQueue.RemoveAll(e => Object.IsNull(e.Key));
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			Application.loadedLevel = name;
			Output("[scene] LoadLevel " + name);
			Action build;
			if (scenes.TryGetValue(name, out build))
				build();
			else
			{
				if (MissingScene == null)
					MissingScene = name;
				Output("[scene] " + name + " is not shipped: its scene is not part of this repository");
			}
		}

		// ---- messages ----

		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				if (found != null)
					break;
			}
			methodCache[key] = found;
			return found;
		}

		/// <summary>Calls the method of that name on the component, as a Unity message; false when it has none.</summary>
		internal static bool Call(Component target, string name, object arg)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null)
				return false;
			Invoke(target, m, arg);
			return true;
		}

		internal static object CallReturning(Component target, string name, object arg)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			return m == null ? null : Invoke(target, m, arg);
		}

		static object Invoke(Component target, MethodInfo m, object arg)
		{
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0)
					return m.Invoke(target, null);
				if (arg == null && ps[0].ParameterType.IsValueType)
					arg = Activator.CreateInstance(ps[0].ParameterType);
				return m.Invoke(target, new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Report(e);
			}
			return null;
		}

		internal static void Report(Exception e)
		{
			Exceptions.Add(e);
			Output("[exception] " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- invoke timers ----

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
		{
			invokes.Add(new InvokeEntry { target = target, method = method, time = Time.time + time, rate = rate });
		}

		static void CancelInvoke(MonoBehaviour target)
		{
			invokes.RemoveAll(e => e.target == (object)target);
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.target.destroyed)
				{
					invokes.Remove(e);
					continue;
				}
				if (e.time > Time.time + 1e-4f || !invokes.Contains(e))
					continue;
				if (e.rate > 0f)
					e.time += e.rate;
				else
					invokes.Remove(e);
				Call(e.target, e.method, null);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
				return null;
			Coroutine co = new Coroutine { owner = owner, methodName = methodName, root = routine };
			co.stack.Push(routine);
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == (object)owner && (routine == null || co.root == routine) && (methodName == null || co.methodName == methodName))
				{
					co.done = true;
					coroutines.Remove(co);
				}
		}

		static void StopCoroutinesOf(GameObject go)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner.gameObject == (object)go)
				{
					co.done = true;
					coroutines.Remove(co);
				}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed)
				{
					coroutines.Remove(co);
					continue;
				}
				if (co.waitUntil > Time.time + 1e-4f || co.resumeFrame > Time.frameCount)
					continue;
				if (co.waitFor is AsyncOperation op && !op.isDone)
					continue;
				if (co.waitFor is Coroutine other && !other.done)
					continue;
				Advance(co);
			}
		}

		static void Advance(Coroutine co)
		{
			co.waitFor = null;
			co.waitUntil = 0f;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Report(e);
					more = false;
					co.stack.Clear();
					break;
				}
				if (co.done)
					return;
				if (!more)
				{
					co.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				// Any yielded value other than the three handled types resumes on the next frame
				// here. A WaitForEndOfFrame therefore resumes one frame later than in Unity, where
				// it resumes at the end of the same frame.
				co.resumeFrame = Time.frameCount + 1;
				if (y is WaitForSeconds w)
					co.waitUntil = Time.time + w.seconds;
				else if (y is AsyncOperation || y is Coroutine)
					co.waitFor = y;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}
	}
}
