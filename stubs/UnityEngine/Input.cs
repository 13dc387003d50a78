// Stand-in for the Unity engine's Input: the keys (the remote's) that the host presses and releases; no touches, no mouse.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressing = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> releasing = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		/// <summary>
		/// Touch count, touches and mouse position are fixed at zero or empty, unlike Unity, which
		/// reports the device's real touches and pointer.
		/// </summary>
		public static int touchCount { get { return 0; } }

		public static Touch[] touches { get { return new Touch[0]; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		public static bool GetKeyDown(string name) { return GetKeyDown(Code(name)); }

		static KeyCode Code(string name)
		{
			switch (name)
			{
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "enter": return KeyCode.KeypadEnter;
			}
			if (name.Length == 1 && char.IsDigit(name[0]))
				return KeyCode.Alpha0 + (name[0] - '0');
			return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
		}

		internal static void NextFrame()
		{
			down.Clear();
			foreach (KeyCode key in pressing)
				if (held.Add(key))
					down.Add(key);
			held.ExceptWith(releasing);
			pressing.Clear();
			releasing.Clear();
		}

		internal static void Reset()
		{
			pressing.Clear();
			releasing.Clear();
			held.Clear();
			down.Clear();
		}
	}
}
