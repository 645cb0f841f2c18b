// Stand-in for UnityEngine.Application: an Android device whose folders are on this machine.
using System;
using System.IO;

namespace UnityEngine
{
	public enum LogType { Error = 0, Warning = 2, Log = 3, Exception = 4 }

	public enum RuntimePlatform
	{
		WindowsPlayer = 2, WindowsEditor = 7, Android = 11
	}

	public enum NetworkReachability { NotReachable = 0 }

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9, English = 10,
		Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Hugarian = 18, Hungarian = 18, Icelandic = 19,
		Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28,
		Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37,
		Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
	}

	/// <summary>The running application: platform answers, folders, log callback and quit.</summary>
	public static class Application
	{
		#region Fields
		internal static string s_PersistentDataPath;
		#endregion

		#region Log
		public delegate void LogCallback(string pCondition, string pStackTrace, LogType pType);
		public static event LogCallback logMessageReceived;

		internal static void WriteLog(LogType pType, object pMessage, Exception pException)
		{
			string tmpText = pMessage == null ? "Null" : pMessage.ToString();
			string tmpStack = pException != null ? (pException.StackTrace ?? "") : "";
			TextWriter tmpWriter = pType == LogType.Log || pType == LogType.Warning ? Console.Out : Console.Error;
			tmpWriter.WriteLine(pType == LogType.Log ? tmpText : pType + ": " + tmpText);
			if (pException != null && pException.StackTrace != null) tmpWriter.WriteLine(pException.StackTrace);
			Raise(logMessageReceived, tmpText, tmpStack, pType);
		}

		/// <summary>Calls each handler; one that throws is reported on stderr and the others still run, as the engine does.</summary>
		private static void Raise(LogCallback pHandlers, string pText, string pStack, LogType pType)
		{
			if (pHandlers == null) return;
			foreach (Delegate tmpHandler in pHandlers.GetInvocationList())
			{
				try { ((LogCallback)tmpHandler)(pText, pStack, pType); }
				catch (Exception tmpException) { Console.Error.WriteLine("Exception in a log callback: " + tmpException); }
			}
		}
		#endregion

		#region Platform
		/// <summary>
		/// Fixed at Android here, whatever machine runs it; Unity reports the platform actually
		/// running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isFocused { get; internal set; } = true;
		public static string version { get; set; } = "1.0";
		/// <summary>The package name; a made-up one (no store listing is reached from here).</summary>
		public static string identifier { get; set; } = "com.example.zombiekiller";
		/// <summary>
		/// Always NotReachable here, unlike Unity, which reports the device's actual connection.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static int targetFrameRate { get; set; } = -1;
		#endregion

		#region Folders
		/// <summary>A writable folder kept between runs: set by EngineHost.Reset, else $ZK_PERSISTENT_DATA_PATH, else ~/.local/share/ZombieKiller.</summary>
		public static string persistentDataPath
		{
			get
			{
				string tmpPath = s_PersistentDataPath;
				if (string.IsNullOrEmpty(tmpPath)) tmpPath = Environment.GetEnvironmentVariable("ZK_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(tmpPath)) tmpPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "ZombieKiller");
				tmpPath = Path.GetFullPath(tmpPath).TrimEnd(Path.DirectorySeparatorChar);
				Directory.CreateDirectory(tmpPath);
				return tmpPath;
			}
		}
		/// <summary>The game's data folder: a writable folder beside persistentDataPath ("&lt;persistentDataPath&gt;_Data").</summary>
		public static string dataPath { get { return CreateFolder(persistentDataPath + "_Data"); } }

		private static string CreateFolder(string pPath)
		{
			Directory.CreateDirectory(pPath);
			return pPath;
		}
		#endregion

		#region Actions
		/// <summary>
		/// Only sets a flag here; the quit itself happens when EngineHost.Step or Run next checks
		/// it.
		/// </summary>
		public static void Quit() { EngineHost.s_QuitPending = true; }
		/// <summary>
		/// Only logs the URL here; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string pUrl) { Debug.Log("Application.OpenURL: " + pUrl); }
		#endregion
	}
}
