// Stand-in for UnityEngine.Screen and SystemInfo: a 1920x1080 Android handheld running on this machine.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
		public override string ToString() { return this.width + " x " + this.height + " @ " + this.refreshRate + "Hz"; }
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	/// <summary>The device screen: fixed size and density; settings are kept but change nothing.</summary>
	public sealed class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
		public static float dpi { get { return 320f; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static bool fullScreen { get; set; } = true;
		public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080, refreshRate = 60 }; } }
		public static Resolution[] resolutions { get { return new[] { currentResolution }; } }
		public static void SetResolution(int pWidth, int pHeight, bool pFullscreen) { }
	}

	/// <summary>Device facts, taken from this machine where it has them.</summary>
	public sealed class SystemInfo
	{
		private static string s_DeviceId;

		/// <summary>A stable made-up id: a hash of this machine's name and user.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_DeviceId == null)
				{
					using (SHA1 tmpHash = SHA1.Create())
					{
						byte[] tmpBytes = tmpHash.ComputeHash(Encoding.UTF8.GetBytes("device:" + Environment.MachineName + ":" + Environment.UserName));
						StringBuilder tmpText = new StringBuilder();
						foreach (byte tmpByte in tmpBytes) tmpText.Append(tmpByte.ToString("x2"));
						s_DeviceId = tmpText.ToString();
					}
				}
				return s_DeviceId;
			}
		}
	}
}
