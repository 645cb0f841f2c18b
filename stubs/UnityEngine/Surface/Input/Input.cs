// Stand-in for UnityEngine.Input, Touch, TouchPhase, Cursor and Handheld: input state that a host sets (nothing pressed by default).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public enum TouchType { Direct = 0, Indirect = 1, Stylus = 2 }

	public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }

	public enum CursorLockMode { None = 0, Locked = 1, Confined = 2 }

	/// <summary>One finger on the screen.</summary>
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 rawPosition { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
		public float pressure { get; set; }
		public float maximumPossiblePressure { get; set; }
		public TouchType type { get; set; }
		public float radius { get; set; }
		public float radiusVariance { get; set; }
		public float altitudeAngle { get; set; }
		public float azimuthAngle { get; set; }
	}

	/// <summary>Keyboard, mouse, touch and axis state. A host sets it with the Set* methods; everything else reads it.</summary>
	public static class Input
	{
		#region Fields
		/// <summary>Frame at which each held key went down (-1: not yet seen by any frame).</summary>
		private static readonly Dictionary<KeyCode, int> s_Held = new Dictionary<KeyCode, int>();
		private static readonly Dictionary<KeyCode, int> s_Released = new Dictionary<KeyCode, int>();
		private static readonly Dictionary<string, int> s_HeldButtons = new Dictionary<string, int>();
		private static readonly Dictionary<string, int> s_ReleasedButtons = new Dictionary<string, int>();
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

		/// <summary>Presses or releases a virtual button (GetButton*).</summary>
		public static void SetButton(string pButtonName, bool pPressed)
		{
			if (pPressed)
			{
				if (!s_HeldButtons.ContainsKey(pButtonName))
					s_HeldButtons[pButtonName] = -1;
				s_ReleasedButtons.Remove(pButtonName);
			}
			else if (s_HeldButtons.Remove(pButtonName))
				s_ReleasedButtons[pButtonName] = -1;
		}

		/// <summary>Sets the value of a virtual axis (GetAxis/GetAxisRaw).</summary>
		public static void SetAxis(string pAxisName, float pValue) { s_Axes[pAxisName] = Mathf.Clamp(pValue, -1f, 1f); }

		/// <summary>Sets the fingers on the screen.</summary>
		public static void SetTouches(params Touch[] pTouches) { s_Touches = pTouches ?? new Touch[0]; }

		/// <summary>Forgets every pressed key, button, axis and touch.</summary>
		public static void ResetState()
		{
			s_Held.Clear();
			s_Released.Clear();
			s_HeldButtons.Clear();
			s_ReleasedButtons.Clear();
			s_Axes.Clear();
			s_Touches = new Touch[0];
			mousePosition = Vector3.zero;
			mouseScrollDelta = Vector2.zero;
			acceleration = Vector3.zero;
			inputString = string.Empty;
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

		private static KeyCode ParseKeyName(string pName)
		{
			if (string.IsNullOrEmpty(pName))
				throw new ArgumentException("Input Key named: " + pName + " is unknown");
			string tmpName = pName.Trim().ToLowerInvariant();
			if (tmpName.Length == 1 && tmpName[0] >= '0' && tmpName[0] <= '9')
				return KeyCode.Alpha0 + (tmpName[0] - '0');
			if (tmpName.Length == 3 && tmpName[0] == '[' && tmpName[2] == ']' && char.IsDigit(tmpName[1]))
				return KeyCode.Keypad0 + (tmpName[1] - '0');
			if (tmpName.StartsWith("mouse ", StringComparison.Ordinal))
				tmpName = "mouse" + tmpName.Substring(6);
			switch (tmpName)
			{
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "enter": return KeyCode.Return;
				case "left ctrl": return KeyCode.LeftControl;
				case "right ctrl": return KeyCode.RightControl;
				case "left cmd": return KeyCode.LeftCommand;
				case "right cmd": return KeyCode.RightCommand;
			}
			KeyCode tmpKey;
			if (Enum.TryParse(tmpName.Replace(" ", ""), true, out tmpKey))
				return tmpKey;
			throw new ArgumentException("Input Key named: " + pName + " is unknown");
		}
		#endregion

		#region Keys and buttons
		public static bool GetKey(KeyCode pKey) { return s_Held.ContainsKey(pKey); }
		public static bool GetKeyDown(KeyCode pKey) { return IsEdge(s_Held, pKey); }
		public static bool GetKeyUp(KeyCode pKey) { return IsEdge(s_Released, pKey); }
		public static bool GetKey(string pName) { return GetKey(ParseKeyName(pName)); }
		public static bool GetKeyDown(string pName) { return GetKeyDown(ParseKeyName(pName)); }
		public static bool GetKeyUp(string pName) { return GetKeyUp(ParseKeyName(pName)); }

		public static bool GetButton(string pButtonName) { return s_HeldButtons.ContainsKey(pButtonName); }
		public static bool GetButtonDown(string pButtonName) { return IsEdge(s_HeldButtons, pButtonName); }
		public static bool GetButtonUp(string pButtonName) { return IsEdge(s_ReleasedButtons, pButtonName); }

		public static bool GetMouseButton(int pButton) { return GetKey(KeyCode.Mouse0 + pButton); }
		public static bool GetMouseButtonDown(int pButton) { return GetKeyDown(KeyCode.Mouse0 + pButton); }
		public static bool GetMouseButtonUp(int pButton) { return GetKeyUp(KeyCode.Mouse0 + pButton); }

		public static float GetAxis(string pAxisName) { float tmpValue; return s_Axes.TryGetValue(pAxisName, out tmpValue) ? tmpValue : 0f; }
		public static float GetAxisRaw(string pAxisName) { float tmpValue = GetAxis(pAxisName); return tmpValue > 0f ? 1f : (tmpValue < 0f ? -1f : 0f); }

		public static bool anyKey { get { return s_Held.Count > 0 || s_HeldButtons.Count > 0; } }

		public static bool anyKeyDown
		{
			get
			{
				foreach (KeyCode tmpKey in new List<KeyCode>(s_Held.Keys))
					if (IsEdge(s_Held, tmpKey))
						return true;
				return false;
			}
		}

		public static string inputString { get; set; } = string.Empty;

		public static void ResetInputAxes()
		{
			s_Held.Clear();
			s_HeldButtons.Clear();
			s_Axes.Clear();
		}

		public static string[] GetJoystickNames() { return new string[0]; }
		#endregion

		#region Pointer, touch and sensors
		public static Vector3 mousePosition { get; set; }
		public static Vector2 mouseScrollDelta { get; set; }
		public static bool mousePresent { get { return false; } }
		public static bool simulateMouseWithTouches { get; set; } = true;

		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static bool touchSupported { get { return true; } }
		public static bool multiTouchEnabled { get; set; } = true;
		public static bool stylusTouchSupported { get { return false; } }
		public static bool touchPressureSupported { get { return false; } }

		public static Touch GetTouch(int pIndex)
		{
			if (pIndex < 0 || pIndex >= s_Touches.Length)
				throw new ArgumentException("Index out of bounds.");
			return s_Touches[pIndex];
		}

		public static Vector3 acceleration { get; set; }
		public static DeviceOrientation deviceOrientation { get; set; } = DeviceOrientation.Portrait;
		public static bool compensateSensors { get; set; } = true;
		#endregion
	}

	/// <summary>The mouse cursor (kept as state).</summary>
	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static CursorLockMode lockState { get; set; }
		public static void SetCursor(Texture2D pTexture, Vector2 pHotspot, CursorMode pCursorMode) { }
	}

	public enum CursorMode { Auto = 0, ForceSoftware = 1 }

	/// <summary>Handheld device features; vibration only counts the calls.</summary>
	public static class Handheld
	{
		/// <summary>How many times Vibrate was called.</summary>
		public static int vibrationCount { get; private set; }
		public static void Vibrate() { vibrationCount++; }
		public static void PlayFullScreenMovie(string pPath) { }
	}
}
