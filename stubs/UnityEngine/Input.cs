// Plain stand-in for the Unity engine (not Unity's code): input read from state the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow,
		RightControl
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public TouchPhase phase { get; internal set; }
		public int tapCount { get; internal set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly List<Touch> frameTouches = new List<Touch>();
		static readonly Dictionary<int, Vector2> lastTouch = new Dictionary<int, Vector2>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static int touchCount { get { return frameTouches.Count; } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }
		public static Touch[] touches { get { return frameTouches.ToArray(); } }

		// A touch screen: there is no mouse, its position follows the first touch.
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static float GetAxis(string axisName) { return 0f; }

		public static Vector3 mousePosition
		{
			get { return frameTouches.Count > 0 ? (Vector3)frameTouches[0].position : Vector3.zero; }
		}

		/// <summary>Host: a key held or let go; GetKeyDown is true for the next frame only.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down && held.Add(key)) pressed.Add(key);
			if (!down) held.Remove(key);
		}

		/// <summary>Host: a touch for the next frame; its delta is taken from that finger's last position.</summary>
		public static void AddTouch(int fingerId, TouchPhase phase, Vector2 position)
		{
			Vector2 last = lastTouch.TryGetValue(fingerId, out Vector2 l) && phase != TouchPhase.Began ? l : position;
			lastTouch[fingerId] = position;
			frameTouches.Add(new Touch { fingerId = fingerId, phase = phase, position = position, deltaPosition = position - last, tapCount = 1 });
		}

		internal static void EndFrame()
		{
			pressed.Clear();
			frameTouches.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			held.Clear();
			lastTouch.Clear();
		}
	}
}
