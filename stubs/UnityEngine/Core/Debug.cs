// Stand-in for UnityEngine.Debug: writes to stdout (errors to stderr) and raises Application.logMessageReceived.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }

		#region Log
		public static void Log(object pMessage) { Application.WriteLog(LogType.Log, pMessage, null); }
		public static void LogWarning(object pMessage) { Application.WriteLog(LogType.Warning, pMessage, null); }
		public static void LogError(object pMessage) { Application.WriteLog(LogType.Error, pMessage, null); }
		/// <summary>
		/// pContext is ignored here; Unity uses it to tie the console entry to that object.
		/// </summary>
		public static void LogError(object pMessage, Object pContext) { Application.WriteLog(LogType.Error, pMessage, null); }
		public static void LogException(Exception pException) { Application.WriteLog(LogType.Exception, pException == null ? "Null" : pException.GetType().Name + ": " + pException.Message, pException); }
		public static void LogFormat(string pFormat, params object[] pArgs) { Log(string.Format(pFormat, pArgs)); }
		public static void LogErrorFormat(string pFormat, params object[] pArgs) { LogError(string.Format(pFormat, pArgs)); }
		#endregion

		#region Drawing (no renderer: inert)
		public static void DrawRay(Vector3 pStart, Vector3 pDirection, Color pColor, float pDuration) { }
		#endregion
	}
}
