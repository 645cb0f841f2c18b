// Stand-in for UnityEngine.Debug: writes to stdout (errors to stderr) and raises Application.logMessageReceived.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }
		public static bool developerConsoleVisible { get; set; }

		#region Log
		public static void Log(object pMessage) { Application.WriteLog(LogType.Log, pMessage, null); }
		public static void Log(object pMessage, Object pContext) { Application.WriteLog(LogType.Log, pMessage, null); }
		public static void LogWarning(object pMessage) { Application.WriteLog(LogType.Warning, pMessage, null); }
		public static void LogWarning(object pMessage, Object pContext) { Application.WriteLog(LogType.Warning, pMessage, null); }
		public static void LogError(object pMessage) { Application.WriteLog(LogType.Error, pMessage, null); }
		public static void LogError(object pMessage, Object pContext) { Application.WriteLog(LogType.Error, pMessage, null); }
		public static void LogException(Exception pException) { Application.WriteLog(LogType.Exception, pException == null ? "Null" : pException.GetType().Name + ": " + pException.Message, pException); }
		public static void LogException(Exception pException, Object pContext) { LogException(pException); }
		public static void LogFormat(string pFormat, params object[] pArgs) { Log(string.Format(pFormat, pArgs)); }
		public static void LogFormat(Object pContext, string pFormat, params object[] pArgs) { Log(string.Format(pFormat, pArgs)); }
		public static void LogWarningFormat(string pFormat, params object[] pArgs) { LogWarning(string.Format(pFormat, pArgs)); }
		public static void LogWarningFormat(Object pContext, string pFormat, params object[] pArgs) { LogWarning(string.Format(pFormat, pArgs)); }
		public static void LogErrorFormat(string pFormat, params object[] pArgs) { LogError(string.Format(pFormat, pArgs)); }
		public static void LogErrorFormat(Object pContext, string pFormat, params object[] pArgs) { LogError(string.Format(pFormat, pArgs)); }
		public static void LogAssertion(object pMessage) { Application.WriteLog(LogType.Assert, pMessage, null); }
		public static void Assert(bool pCondition) { if (!pCondition) Application.WriteLog(LogType.Assert, "Assertion failed", null); }
		public static void Assert(bool pCondition, object pMessage) { if (!pCondition) Application.WriteLog(LogType.Assert, pMessage, null); }
		public static void Assert(bool pCondition, string pMessage) { if (!pCondition) Application.WriteLog(LogType.Assert, pMessage, null); }
		public static void Assert(bool pCondition, object pMessage, Object pContext) { Assert(pCondition, pMessage); }
		public static void AssertFormat(bool pCondition, string pFormat, params object[] pArgs) { if (!pCondition) Application.WriteLog(LogType.Assert, string.Format(pFormat, pArgs), null); }
		#endregion

		#region Drawing (no renderer: inert)
		public static void DrawLine(Vector3 pStart, Vector3 pEnd) { }
		public static void DrawLine(Vector3 pStart, Vector3 pEnd, Color pColor) { }
		public static void DrawLine(Vector3 pStart, Vector3 pEnd, Color pColor, float pDuration) { }
		public static void DrawLine(Vector3 pStart, Vector3 pEnd, Color pColor, float pDuration, bool pDepthTest) { }
		public static void DrawRay(Vector3 pStart, Vector3 pDirection) { }
		public static void DrawRay(Vector3 pStart, Vector3 pDirection, Color pColor) { }
		public static void DrawRay(Vector3 pStart, Vector3 pDirection, Color pColor, float pDuration) { }
		public static void DrawRay(Vector3 pStart, Vector3 pDirection, Color pColor, float pDuration, bool pDepthTest) { }
		public static void Break() { }
		public static void ClearDeveloperConsole() { }
		#endregion
	}
}
