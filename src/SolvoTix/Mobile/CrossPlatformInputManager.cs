/*
 * One place to read buttons and axes on every platform. Code registers virtual axes (on-screen
 * joysticks) by name; on a standalone platform the engine's Input axes of the same name also count
 * and its buttons are read, while on mobile (SetPlatform(true)) only the virtual axes are.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SolvoTix.Mobile
{
	public static class CrossPlatformInputManager
	{
		#region Nested Types
		/// <summary>
		/// An axis whose value code sets, e.g. from an on-screen joystick.
		/// </summary>
		public class VirtualAxis
		{
			private float value;

			public VirtualAxis(string pName)
			{
				this.name = pName;
			}

			public string name { get; private set; }

			/// <summary>
			/// The value set last, -1 to 1.
			/// </summary>
			public float GetValue
			{
				get { return this.value; }
			}

			public void Update(float pValue)
			{
				this.value = Mathf.Clamp(pValue, -1f, 1f);
			}

			/// <summary>
			/// Unregisters the axis.
			/// </summary>
			public void Remove()
			{
				UnRegisterVirtualAxis(this.name);
			}
		}
		#endregion

		#region Fields
		private static readonly Dictionary<string, VirtualAxis> virtualAxes = new Dictionary<string, VirtualAxis>();
		private static bool mobile;
		#endregion

		#region Public Methods
		/// <summary>
		/// pMobile true reads only the virtual axes; false also reads the engine's Input.
		/// </summary>
		public static void SetPlatform(bool pMobile)
		{
			mobile = pMobile;
		}

		public static void RegisterVirtualAxis(VirtualAxis pAxis)
		{
			if (virtualAxes.ContainsKey(pAxis.name))
			{
				Debug.LogError("There is already a virtual axis named " + pAxis.name + " registered.");
				return;
			}
			virtualAxes.Add(pAxis.name, pAxis);
		}

		public static void UnRegisterVirtualAxis(string pName)
		{
			virtualAxes.Remove(pName);
		}

		/// <summary>
		/// True when an axis of that name can be read: a registered virtual one, or on a standalone
		/// platform any engine axis.
		/// </summary>
		public static bool AxisExists(string pName)
		{
			return virtualAxes.ContainsKey(pName) || !mobile;
		}

		public static float GetAxis(string pName)
		{
			VirtualAxis tmpAxis;
			float tmpValue = virtualAxes.TryGetValue(pName, out tmpAxis) ? tmpAxis.GetValue : 0f;
			if (!mobile)
			{
				float tmpHardware = Input.GetAxis(pName);
				if (tmpHardware != 0f)
				{
					tmpValue = tmpHardware;
				}
			}
			return tmpValue;
		}

		public static bool GetButton(string pName)
		{
			return !mobile && Input.GetButton(pName);
		}

		public static bool GetButtonDown(string pName)
		{
			return !mobile && Input.GetButtonDown(pName);
		}
		#endregion
	}
}
