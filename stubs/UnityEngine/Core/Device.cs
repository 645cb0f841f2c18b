// Stand-in for UnityEngine.Screen and SystemInfo: a 1920x1080 Android handheld running on this machine.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4, AutoRotation = 5 }
	public enum FullScreenMode { ExclusiveFullScreen = 0, FullScreenWindow = 1, MaximizedWindow = 2, Windowed = 3 }
	public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
	public enum OperatingSystemFamily { Other = 0, MacOSX = 1, Windows = 2, Linux = 3 }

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
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static bool fullScreen { get; set; } = true;
		public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;
		public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080, refreshRate = 60 }; } }
		public static Resolution[] resolutions { get { return new[] { currentResolution }; } }
		public static void SetResolution(int pWidth, int pHeight, bool pFullscreen) { }
		public static void SetResolution(int pWidth, int pHeight, bool pFullscreen, int pPreferredRefreshRate) { }
		public static void SetResolution(int pWidth, int pHeight, FullScreenMode pMode) { }
	}

	/// <summary>Device facts, taken from this machine where it has them.</summary>
	public sealed class SystemInfo
	{
		public const string unsupportedIdentifier = "n/a";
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
		public static string deviceName { get { return Environment.MachineName; } }
		public static string deviceModel { get { return "Headless stand-in device"; } }
		public static DeviceType deviceType { get { return DeviceType.Handheld; } }
		public static string operatingSystem { get { return "Android OS (stand-in on " + RuntimeInformation.OSDescription + ")"; } }
		public static OperatingSystemFamily operatingSystemFamily { get { return OperatingSystemFamily.Other; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int processorFrequency { get { return 0; } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVendor { get { return "None"; } }
		public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int graphicsShaderLevel { get { return 0; } }
		public static int maxTextureSize { get { return 4096; } }
		public static bool supportsGyroscope { get { return false; } }
		public static bool supportsAccelerometer { get { return false; } }
		public static bool supportsVibration { get { return true; } }
		public static bool supportsLocationService { get { return false; } }
		public static bool supportsShadows { get { return false; } }
		public static float batteryLevel { get { return -1f; } }
	}
}
