// Stand-in for CodeStage Anti-Cheat Toolkit: SpeedHackDetector, which reports a sped-up game clock.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.Detectors
{
	/// <summary>
	/// Remembers the callback given to <see cref="StartDetection(Action)"/>. No speed hack can be
	/// measured here, so it never fires on its own; a test fires it with <see cref="Detect"/>.
	/// </summary>
	public class SpeedHackDetector : MonoBehaviour
	{
		#region Fields

		private static Action detectionCallback;

		#endregion

		#region Public methods

		public static void StartDetection(Action pCallback)
		{
			detectionCallback = pCallback;
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// Reports a speed hack as the real detector does: the callback runs once and detection stops.
		/// </summary>
		internal static void Detect()
		{
			Action tmpCallback = detectionCallback;
			detectionCallback = null;

			if (tmpCallback != null)
			{
				tmpCallback();
			}
		}

		#endregion
	}
}
