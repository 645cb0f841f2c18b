// Stand-in for UnityEngine.RenderSettings and QualitySettings: global rendering settings kept as state.
using System;

namespace UnityEngine
{
	public enum ShadowQuality { Disable = 0, HardOnly = 1, All = 2 }

	public enum ShadowResolution { Low = 0, Medium = 1, High = 2, VeryHigh = 3 }

	public enum ShadowProjection { CloseFit = 0, StableFit = 1 }

	public enum ShadowmaskMode { Shadowmask = 0, DistanceShadowmask = 1 }

	public enum AnisotropicFiltering { Disable = 0, Enable = 1, ForceEnable = 2 }

	public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }

	public enum ColorSpace { Uninitialized = -1, Gamma = 0, Linear = 1 }

	public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

	/// <summary>Scene lighting and fog settings.</summary>
	public sealed class RenderSettings : Object
	{
		public static Rendering.AmbientMode ambientMode { get; set; } = Rendering.AmbientMode.Skybox;
		public static Color ambientSkyColor { get; set; } = new Color(0.212f, 0.227f, 0.259f, 1f);
		public static Color ambientEquatorColor { get; set; } = new Color(0.114f, 0.125f, 0.133f, 1f);
		public static Color ambientGroundColor { get; set; } = new Color(0.047f, 0.043f, 0.035f, 1f);
		public static Color ambientLight { get { return ambientSkyColor; } set { ambientSkyColor = value; } }
		public static float ambientIntensity { get; set; } = 1f;
		public static bool fog { get; set; }
		public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
		public static float fogDensity { get; set; } = 0.01f;
		public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300f;
		public static Material skybox { get; set; }
		public static Light sun { get; set; }
		public static float reflectionIntensity { get; set; } = 1f;
		public static int reflectionBounces { get; set; } = 1;
		public static float haloStrength { get; set; } = 0.5f;
		public static float flareStrength { get; set; } = 1f;
		public static float flareFadeSpeed { get; set; } = 3f;
		public static Color subtractiveShadowColor { get; set; } = new Color(0.42f, 0.478f, 0.627f, 1f);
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

		public static void IncreaseLevel() { IncreaseLevel(false); }
		public static void IncreaseLevel(bool pApplyExpensiveChanges) { SetQualityLevel(s_Level + 1, pApplyExpensiveChanges); }
		public static void DecreaseLevel() { DecreaseLevel(false); }
		public static void DecreaseLevel(bool pApplyExpensiveChanges) { SetQualityLevel(s_Level - 1, pApplyExpensiveChanges); }

		public static int pixelLightCount { get; set; } = 2;
		public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
		public static ShadowResolution shadowResolution { get; set; } = ShadowResolution.Medium;
		public static ShadowProjection shadowProjection { get; set; } = ShadowProjection.StableFit;
		public static int shadowCascades { get; set; } = 1;
		public static float shadowDistance { get; set; } = 40f;
		public static float shadowNearPlaneOffset { get; set; } = 3f;
		public static float shadowCascade2Split { get; set; } = 1f / 3f;
		public static Vector3 shadowCascade4Split { get; set; } = new Vector3(0.067f, 0.2f, 0.467f);
		public static ShadowmaskMode shadowmaskMode { get; set; } = ShadowmaskMode.Shadowmask;
		public static AnisotropicFiltering anisotropicFiltering { get; set; } = AnisotropicFiltering.Enable;
		public static int masterTextureLimit { get; set; }
		public static int vSyncCount { get; set; } = 1;
		public static int antiAliasing { get; set; }
		public static float lodBias { get; set; } = 1f;
		public static int maximumLODLevel { get; set; }
		public static bool softParticles { get; set; }
		public static bool softVegetation { get; set; }
		public static bool realtimeReflectionProbes { get; set; }
		public static bool billboardsFaceCameraPosition { get; set; }
		public static int particleRaycastBudget { get; set; } = 256;
		public static int asyncUploadTimeSlice { get; set; } = 2;
		public static int asyncUploadBufferSize { get; set; } = 4;
		public static BlendWeights blendWeights { get; set; } = BlendWeights.TwoBones;
		public static float resolutionScalingFixedDPIFactor { get; set; } = 1f;
		public static ColorSpace activeColorSpace { get { return ColorSpace.Gamma; } }
		public static ColorSpace desiredColorSpace { get { return ColorSpace.Gamma; } }
	}
}
