// Stand-in for UnityEngine.Time: a deterministic clock advanced by EngineHost.Step.
namespace UnityEngine
{
	public static class Time
	{
		#region Fields
		internal static double s_Time;
		internal static double s_UnscaledTime;
		internal static double s_FixedTime;
		internal static double s_Realtime;
		internal static float s_DeltaTime;
		internal static float s_UnscaledDeltaTime;
		internal static bool s_InFixedStep;
		private static float s_TimeScale = 1f;
		private static float s_FixedDeltaTime = 0.02f;
		#endregion

		public static float time { get { return (float)(s_InFixedStep ? s_FixedTime : s_Time); } }
		public static float deltaTime { get { return s_InFixedStep ? s_FixedDeltaTime : s_DeltaTime; } }
		public static float unscaledTime { get { return (float)s_UnscaledTime; } }
		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
		public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value < 0f ? 0f : value; } }
		public static float fixedDeltaTime { get { return s_FixedDeltaTime; } set { s_FixedDeltaTime = value < 0.0001f ? 0.0001f : value; } }
		public static float fixedTime { get { return (float)s_FixedTime; } }
		/// <summary>
		/// Unlike Unity, where this follows real elapsed time, it returns s_Realtime, which changes
		/// only when the host advances the clock.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)s_Realtime; } }
		public static int frameCount { get; internal set; }

		internal static void Reset()
		{
			s_Time = s_UnscaledTime = s_FixedTime = s_Realtime = 0d;
			s_DeltaTime = s_UnscaledDeltaTime = 0f;
			s_InFixedStep = false;
			s_TimeScale = 1f;
			s_FixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}
}
