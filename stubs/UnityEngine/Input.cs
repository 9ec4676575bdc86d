// Stand-in for UnityEngine.Input (Unity engine stand-in): keys and the mouse as the host or a test sets
// them with SetKey/SetMouseButton; GetKeyDown/GetKeyUp hold for the one frame after the change.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadEnter = 271,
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
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();
		static bool mouse, mouseLastFrame, mouseDown, mouseUp;

		/// <summary>Presses or releases a key; the change shows from the next frame on.</summary>
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed)
				held.Add(key);
			else
				held.Remove(key);
		}

		public static void SetMouseButton(bool pressed, Vector3 position)
		{
			mouse = pressed;
			mousePosition = position;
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
			mouseDown = mouse && !mouseLastFrame;
			mouseUp = !mouse && mouseLastFrame;
			mouseLastFrame = mouse;
		}

		internal static void Reset()
		{
			held.Clear();
			heldLastFrame.Clear();
			down.Clear();
			up.Clear();
			touches.Clear();
			mouse = mouseLastFrame = mouseDown = mouseUp = false;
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

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseLastFrame;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}
	}
}
