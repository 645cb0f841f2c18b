// Stand-in for the Unbiased Time asset: a "now" kept apart from changes of the device clock; here the machine's clock plus an offset.
using System;
using UnityEngine;

/// <summary>
/// The time source, one per process, living on its own object. <see cref="Now"/> is the machine's
/// local time plus the offset that the asset keeps against clock changes (none on this machine,
/// unless a test shifts it).
/// </summary>
public class UnbiasedTime : MonoBehaviour
{
	#region Singleton

	private static UnbiasedTime instance;

	public static UnbiasedTime Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject tmpObject = new GameObject("UnbiasedTimeSingleton");
				DontDestroyOnLoad(tmpObject);
				instance = tmpObject.AddComponent<UnbiasedTime>();
			}
			return instance;
		}
	}

	#endregion

	/// <summary>
	/// Seconds added to the machine's clock. Kept across fresh worlds so a test may travel in time.
	/// </summary>
	internal static long timeOffset;

	public DateTime Now()
	{
		return DateTime.Now.AddSeconds(timeOffset);
	}
}
