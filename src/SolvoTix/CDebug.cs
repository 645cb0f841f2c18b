/*
 * The framework's logging: a thin wrapper over UnityEngine.Debug.
 */
using UnityEngine;

namespace SolvoTix
{
	public static class CDebug
	{
		#region Public Methods
		public static void Log(object pMessage)
		{
			Debug.Log(pMessage);
		}

		public static void LogWarning(object pMessage)
		{
			Debug.LogWarning(pMessage);
		}

		public static void LogError(object pMessage)
		{
			Debug.LogError(pMessage);
		}
		#endregion
	}
}
