// Stand-in for the engine's host side: the frame loop and asset registration a start program drives.
using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>What the engine would do around the scripts: a fresh world, prefab and scene builders, the frame loop, quit and pause.</summary>
	public static class EngineHost
	{
		#region Fields
		internal static bool s_QuitPending;
		private static bool s_QuitDone;
		internal static readonly System.Collections.Generic.HashSet<string> s_InstalledPackages = new System.Collections.Generic.HashSet<string>();
		private static readonly System.Collections.Generic.Dictionary<string, string> s_UrlMap = new System.Collections.Generic.Dictionary<string, string>();
		#endregion

		/// <summary>Installs another app on the device, so the package manager finds it (kept for the process, as the device outlives the game).</summary>
		public static void InstallPackage(string pPackageName) { s_InstalledPackages.Add(pPackageName); }

		/// <summary>Points an outside URL, and every URL that starts with it, at this machine: pLocalUrl must be a file:// path or a loopback address.</summary>
		public static void MapUrl(string pUrl, string pLocalUrl)
		{
			Uri tmpLocal;
			if (string.IsNullOrEmpty(pUrl) || !Uri.TryCreate(pLocalUrl, UriKind.Absolute, out tmpLocal) || !(tmpLocal.IsFile || WWW.IsLocalHost(tmpLocal.Host)))
			{
				throw new ArgumentException("A URL can only be mapped to a file:// path or a loopback address: " + pUrl + "=" + pLocalUrl);
			}
			s_UrlMap[pUrl] = pLocalUrl;
		}

		/// <summary>pUrl with the longest mapped start replaced by its local URL; pUrl itself when no mapped URL starts it.</summary>
		internal static string MappedUrl(string pUrl)
		{
			string tmpFrom = null;
			foreach (string tmpKey in s_UrlMap.Keys)
			{
				if (pUrl.StartsWith(tmpKey, StringComparison.Ordinal) && (tmpFrom == null || tmpKey.Length > tmpFrom.Length)) tmpFrom = tmpKey;
			}
			return tmpFrom == null ? pUrl : s_UrlMap[tmpFrom] + pUrl.Substring(tmpFrom.Length);
		}

		/// <summary>True once Application.Quit() was called (or the host quit).</summary>
		public static bool QuitRequested { get { return s_QuitPending || s_QuitDone; } }

		/// <summary>A fresh world: destroys all objects, clears scenes, the prefab builders, the prefab cache and the URL map, time to 0, the default quality level, PlayerPrefs reloaded from the folder.</summary>
		public static void Reset(string pPersistentDataPath)
		{
			CWorld.Clear();
			CResources.s_PrefabBuilders.Clear();
			CResources.ClearCache();
			s_UrlMap.Clear();
			SceneManagement.SceneManager.Reset();
			Time.Reset();
			QualitySettings.Reset();
			Input.ResetState();
			s_QuitPending = false;
			s_QuitDone = false;
			Application.isFocused = true;
			Application.s_PersistentDataPath = string.IsNullOrEmpty(pPersistentDataPath) ? null : Path.GetFullPath(pPersistentDataPath);
			PlayerPrefs.Reload();
		}

		/// <summary>Resources.Load(pPath) builds this once as an asset (not in the scene, no Awake) and returns it.</summary>
		public static void RegisterPrefab(string pPath, Func<GameObject> pBuilder)
		{
			string tmpPath = (pPath ?? "").Replace('\\', '/').Trim('/');
			CResources.s_PrefabBuilders[tmpPath] = pBuilder;
		}

		/// <summary>What LoadScene(pName) puts in the new scene.</summary>
		public static void RegisterScene(string pName, Action pBuilder) { SceneManagement.SceneManager.Register(pName, pBuilder); }

		/// <summary>One frame of pDeltaTime seconds of real time.</summary>
		public static void Step(float pDeltaTime = 1f / 60f)
		{
			if (s_QuitDone) return;
			CWorld.Step(pDeltaTime);
			if (s_QuitPending) Quit();
		}

		/// <summary>Frames until Application.Quit() or pMaxFrames; returns the number of frames run.</summary>
		public static int Run(int pMaxFrames, float pDeltaTime = 1f / 60f)
		{
			int tmpFrames = 0;
			if (s_QuitPending) Quit();
			while (tmpFrames < pMaxFrames && !s_QuitDone)
			{
				Step(pDeltaTime);
				tmpFrames++;
			}
			return tmpFrames;
		}

		/// <summary>Quits as the engine does: OnApplicationQuit, then every object destroyed (OnDisable, OnDestroy), then PlayerPrefs.Save().</summary>
		public static void Quit()
		{
			if (s_QuitDone) return;
			s_QuitDone = true;
			s_QuitPending = true;
			CWorld.Broadcast("OnApplicationQuit", null);
			CWorld.DestroyAll();
			PlayerPrefs.Save();
		}

		/// <summary>The application goes to the background (true) or comes back (false).</summary>
		public static void Pause(bool pPaused)
		{
			if (pPaused)
			{
				Application.isFocused = false;
				CWorld.Broadcast("OnApplicationFocus", false);
				CWorld.Broadcast("OnApplicationPause", true);
			}
			else
			{
				CWorld.Broadcast("OnApplicationPause", false);
				Application.isFocused = true;
				CWorld.Broadcast("OnApplicationFocus", true);
			}
		}
	}
}
