// Stand-in for UnityEngine.RenderSettings and QualitySettings: global rendering settings kept as state.
using System;

namespace UnityEngine
{
	public enum ShadowQuality { Disable = 0, All = 2 }

	public enum ShadowResolution { Low = 0, Medium = 1 }

	public enum ShadowmaskMode { Shadowmask = 0, DistanceShadowmask = 1 }

	public enum AnisotropicFiltering { Disable = 0, Enable = 1, ForceEnable = 2 }

	/// <summary>Scene lighting settings.</summary>
	public sealed class RenderSettings : Object
	{
		public static Rendering.AmbientMode ambientMode { get; set; } = Rendering.AmbientMode.Skybox;
		public static Color ambientSkyColor { get; set; } = new Color(0.212f, 0.227f, 0.259f, 1f);
		public static Color ambientEquatorColor { get; set; } = new Color(0.114f, 0.125f, 0.133f, 1f);
		public static Color ambientGroundColor { get; set; } = new Color(0.047f, 0.043f, 0.035f, 1f);
	}

	/// <summary>Quality levels and the settings that go with them.</summary>
	public sealed class QualitySettings : Object
	{
		private const int DEFAULT_LEVEL = 2;
		private static int s_Level = DEFAULT_LEVEL;

		/// <summary>A fresh engine starts at the project's default level.</summary>
		internal static void Reset() { s_Level = DEFAULT_LEVEL; }

		/// <summary>The names of the quality levels (a host may replace them).</summary>
		public static string[] names { get; set; } = new string[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };

		public static int GetQualityLevel() { return s_Level; }
		public static void SetQualityLevel(int pIndex) { SetQualityLevel(pIndex, true); }

		public static void SetQualityLevel(int pIndex, bool pApplyExpensiveChanges)
		{
			s_Level = Mathf.Clamp(pIndex, 0, Math.Max(0, names.Length - 1));
		}

		public static int pixelLightCount { get; set; } = 2;
		public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
		public static ShadowResolution shadowResolution { get; set; } = ShadowResolution.Medium;
		public static int shadowCascades { get; set; } = 1;
		public static float shadowDistance { get; set; } = 40f;
		public static ShadowmaskMode shadowmaskMode { get; set; } = ShadowmaskMode.Shadowmask;
		public static AnisotropicFiltering anisotropicFiltering { get; set; } = AnisotropicFiltering.Enable;
		public static int masterTextureLimit { get; set; }
		public static int vSyncCount { get; set; } = 1;
	}
}
