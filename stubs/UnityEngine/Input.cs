// Stand-in for UnityEngine.Input (Unity engine stand-in): keys as SetKey sets them; GetKeyDown/GetKeyUp
// hold for the one frame after the change. The mouse is never pressed and stays at zero;
// there are no touches.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return = 13,
		Escape = 27,
		A = 97,
		B = 98,
		D = 100,
		J = 106,
		K = 107,
		L = 108,
		N = 110,
		S = 115,
		W = 119,
		Keypad0 = 256,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase { get; }
		public Vector2 position { get; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();

		/// <summary>Presses or releases a key; the change shows from the next frame on.</summary>
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed)
				held.Add(key);
			else
				held.Remove(key);
		}

		internal static void NextFrame()
		{
			down.Clear();
			up.Clear();
			foreach (KeyCode k in held)
				if (!heldLastFrame.Contains(k))
					down.Add(k);
			foreach (KeyCode k in heldLastFrame)
				if (!held.Contains(k))
					up.Add(k);
			heldLastFrame.Clear();
			heldLastFrame.UnionWith(held);
		}

		internal static void Reset()
		{
			held.Clear();
			heldLastFrame.Clear();
			down.Clear();
			up.Clear();
			touches.Clear();
		}

		public static bool GetKey(KeyCode key)
		{
			return heldLastFrame.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static Vector3 mousePosition
		{
			get { return Vector3.zero; }
		}

		public static bool GetMouseButton(int button)
		{
			return false;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return false;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return false;
		}
	}
}
