// Stand-in for UnityEngine.Input, Touch, TouchPhase, Cursor and Handheld: input state that a host sets (nothing pressed by default).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public enum CursorLockMode { None = 0, Locked = 1, Confined = 2 }

	/// <summary>One finger on the screen.</summary>
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>Keyboard, mouse, touch and axis state. A host sets it with the Set* methods; everything else reads it.</summary>
	public static class Input
	{
		#region Fields
		/// <summary>Frame at which each held key went down (-1: not yet seen by any frame).</summary>
		private static readonly Dictionary<KeyCode, int> s_Held = new Dictionary<KeyCode, int>();
		private static readonly Dictionary<KeyCode, int> s_Released = new Dictionary<KeyCode, int>();
		private static readonly Dictionary<string, int> s_HeldButtons = new Dictionary<string, int>();
		private static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		private static Touch[] s_Touches = new Touch[0];
		#endregion

		#region Host side
		/// <summary>Presses (true) or releases (false) a key or mouse button; GetKeyDown/GetKeyUp answer true for one frame.</summary>
		public static void SetKey(KeyCode pKey, bool pPressed)
		{
			if (pPressed)
			{
				if (!s_Held.ContainsKey(pKey))
					s_Held[pKey] = -1;
				s_Released.Remove(pKey);
			}
			else if (s_Held.Remove(pKey))
				s_Released[pKey] = -1;
		}

		/// <summary>Sets the fingers on the screen.</summary>
		public static void SetTouches(params Touch[] pTouches) { s_Touches = pTouches ?? new Touch[0]; }

		/// <summary>Forgets every pressed key, button, axis and touch.</summary>
		public static void ResetState()
		{
			s_Held.Clear();
			s_Released.Clear();
			s_HeldButtons.Clear();
			s_Axes.Clear();
			s_Touches = new Touch[0];
			mousePosition = Vector3.zero;
		}
		#endregion

		#region Edge detection
		/// <summary>True during the first frame that asks after the change was made.</summary>
		private static bool IsEdge<TKey>(Dictionary<TKey, int> pEdges, TKey pKey)
		{
			int tmpFrame;
			if (!pEdges.TryGetValue(pKey, out tmpFrame))
				return false;
			if (tmpFrame == -1)
			{
				pEdges[pKey] = Time.frameCount;
				return true;
			}
			return tmpFrame == Time.frameCount;
		}
		#endregion

		#region Keys and buttons
		public static bool GetKey(KeyCode pKey) { return s_Held.ContainsKey(pKey); }
		public static bool GetKeyDown(KeyCode pKey) { return IsEdge(s_Held, pKey); }
		public static bool GetKeyUp(KeyCode pKey) { return IsEdge(s_Released, pKey); }

		public static bool GetButton(string pButtonName) { return s_HeldButtons.ContainsKey(pButtonName); }
		public static bool GetButtonDown(string pButtonName) { return IsEdge(s_HeldButtons, pButtonName); }

		public static bool GetMouseButton(int pButton) { return GetKey(KeyCode.Mouse0 + pButton); }
		public static bool GetMouseButtonDown(int pButton) { return GetKeyDown(KeyCode.Mouse0 + pButton); }
		public static bool GetMouseButtonUp(int pButton) { return GetKeyUp(KeyCode.Mouse0 + pButton); }

		public static float GetAxis(string pAxisName) { float tmpValue; return s_Axes.TryGetValue(pAxisName, out tmpValue) ? tmpValue : 0f; }
		public static float GetAxisRaw(string pAxisName) { float tmpValue = GetAxis(pAxisName); return tmpValue > 0f ? 1f : (tmpValue < 0f ? -1f : 0f); }
		#endregion

		#region Pointer, touch and sensors
		public static Vector3 mousePosition { get; set; }

		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }

		public static Touch GetTouch(int pIndex)
		{
			if (pIndex < 0 || pIndex >= s_Touches.Length)
				throw new ArgumentException("Index out of bounds.");
			return s_Touches[pIndex];
		}
		#endregion
	}

	/// <summary>The mouse cursor (kept as state).</summary>
	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static CursorLockMode lockState { get; set; }
	}

	/// <summary>Handheld device features; there is nothing to vibrate.</summary>
	public static class Handheld
	{
		public static void Vibrate() { }
	}
}
