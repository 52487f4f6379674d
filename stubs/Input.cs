// Stand-in for Unity 4's Input, fed by the host: one touch at most, mirrored into the mouse as
// Unity does on a device, and keys that are down for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		Escape
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Touch? touch;
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static int touchCount => touch.HasValue ? 1 : 0;
		public static Vector3 mousePosition { get; private set; }

		public static Touch GetTouch(int index)
		{
			return touch.Value;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}

		/// <summary>
		/// Mouse button 0 goes down in a frame where the first touch has phase Began.
		/// </summary>
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && touch.HasValue && touch.Value.phase == TouchPhase.Began;
		}

		/// <summary>
		/// Host side: the one touch that the following frames see, until it is set again or cleared.
		/// </summary>
		public static void SetTouch(Vector2 position, TouchPhase phase)
		{
			touch = new Touch { position = position, phase = phase };
			mousePosition = position;
		}

		public static void ClearTouch()
		{
			touch = null;
		}

		/// <summary>
		/// Host side: the key is down for the next frame only.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			pressed.Add(key);
		}

		internal static void EndFrame()
		{
			pressed.Clear();
		}

		internal static void Reset()
		{
			touch = null;
			pressed.Clear();
			mousePosition = default;
		}
	}
}
