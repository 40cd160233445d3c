// Stand-in for UnityEngine.Input and Screen: touches, keys, buttons, mouse and acceleration are values the host sets
// (Host-facing setters below); a key or button pressed by the host reads as "down" for the frame that follows.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { Escape, Space, A, D, F, G, H, S }

	public static class Input
	{
		static Touch[] touchList = new Touch[0];
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }

		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		public static bool GetMouseButton(int button) { return held.Contains("mouse " + button); }

		// ---- host side ----
		/// <summary>The touches of the frames that follow.</summary>
		public static void SetTouches(params Touch[] touches) { touchList = touches ?? new Touch[0]; }
		/// <summary>Presses a key, a button ("Fire1") or a mouse button ("mouse 0"): down for the next frame, held until released.</summary>
		public static void Press(string name) { held.Add(name); down.Add(name); }
		public static void Press(KeyCode key) { Press(key.ToString()); }
		public static void Release(string name) { held.Remove(name); }
		public static void Release(KeyCode key) { Release(key.ToString()); }

		internal static void EndFrame() { down.Clear(); }
		internal static void Clear()
		{
			touchList = new Touch[0]; held.Clear(); down.Clear();
			mousePosition = Vector3.zero; acceleration = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static bool showCursor { get; set; }
	}
}
