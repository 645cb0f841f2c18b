// Stand-in for UnityEngine.SceneManagement: scenes that hold what the host's builders put in them.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	/// <summary>The engine-side record of a scene.</summary>
	internal sealed class SceneData
	{
		private static int s_NextHandle;
		public readonly int m_Handle = ++s_NextHandle;
		public string m_Name;
		public int m_BuildIndex;
		public bool m_IsLoaded;
	}

	/// <summary>A handle to a loaded (or once loaded) scene.</summary>
	public struct Scene : IEquatable<Scene>
	{
		private readonly SceneData m_Data;
		internal Scene(SceneData pData) { this.m_Data = pData; }

		public int handle { get { return this.m_Data != null ? this.m_Data.m_Handle : 0; } }
		public string name { get { return this.m_Data != null ? this.m_Data.m_Name : null; } }
		public bool isLoaded { get { return this.m_Data != null && this.m_Data.m_IsLoaded; } }

		public GameObject[] GetRootGameObjects()
		{
			List<GameObject> tmpRoots = new List<GameObject>();
			this.GetRootGameObjects(tmpRoots);
			return tmpRoots.ToArray();
		}
		public void GetRootGameObjects(List<GameObject> pRootGameObjects)
		{
			pRootGameObjects.Clear();
			// A scene that is not loaded gives an empty list here, where Unity throws an
			// ArgumentException.
			if (this.m_Data == null || !this.m_Data.m_IsLoaded) return;
			foreach (GameObject tmpObject in CWorld.s_GameObjects)
				if (!tmpObject.m_Destroyed && tmpObject.m_Transform.m_Parent == null && tmpObject.m_Scene == this.m_Data) pRootGameObjects.Add(tmpObject);
		}

		public bool Equals(Scene pOther) { return this.m_Data == pOther.m_Data; }
		public override bool Equals(object pOther) { return pOther is Scene && this.Equals((Scene)pOther); }
		public override int GetHashCode() { return this.handle; }
		public static bool operator ==(Scene pA, Scene pB) { return pA.m_Data == pB.m_Data; }
		public static bool operator !=(Scene pA, Scene pB) { return pA.m_Data != pB.m_Data; }
	}

	/// <summary>Loads scenes by name or index: a single load destroys what is not kept by DontDestroyOnLoad, then runs the host's builder.</summary>
	public static class SceneManager
	{
		#region Fields
		private static readonly List<SceneData> s_Loaded = new List<SceneData>();
		private static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
		private static readonly List<string> s_BuildOrder = new List<string>();
		private static SceneData s_Active;
		private static SceneData s_Building;
		internal static SceneData s_DontDestroyScene;
		#endregion

		#region Events
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		#endregion

		#region Host side
		internal static void Reset()
		{
			sceneLoaded = null;
			s_Loaded.Clear();
			s_Builders.Clear();
			s_BuildOrder.Clear();
			s_DontDestroyScene = new SceneData { m_Name = "DontDestroyOnLoad", m_BuildIndex = -1, m_IsLoaded = true };
			s_Active = new SceneData { m_Name = "", m_BuildIndex = -1, m_IsLoaded = true };
			s_Loaded.Add(s_Active);
			s_Building = null;
		}

		internal static void Register(string pName, Action pBuilder)
		{
			Initialise();
			if (!s_BuildOrder.Contains(pName)) s_BuildOrder.Add(pName);
			s_Builders[pName] = pBuilder;
		}

		private static void Initialise() { if (s_Active == null) Reset(); }

		/// <summary>The scene a new GameObject goes to.</summary>
		internal static SceneData CreationScene { get { Initialise(); return s_Building ?? s_Active; } }

		/// <summary>Calls each handler of a scene event; an exception is logged and the others still run.</summary>
		private static void Raise(UnityAction<Scene, LoadSceneMode> pHandlers, Scene pScene, LoadSceneMode pMode)
		{
			foreach (Delegate tmpHandler in pHandlers.GetInvocationList())
			{
				try { ((UnityAction<Scene, LoadSceneMode>)tmpHandler)(pScene, pMode); }
				catch (Exception tmpException) { Debug.LogException(tmpException); }
			}
		}
		#endregion

		#region Queries
		public static Scene GetActiveScene() { Initialise(); return new Scene(s_Active); }
		public static Scene GetSceneByName(string pName)
		{
			Initialise();
			foreach (SceneData tmpScene in s_Loaded) if (tmpScene.m_Name == pName) return new Scene(tmpScene);
			return new Scene(null);
		}
		#endregion

		#region Load
		private static string NameOf(int pIndex)
		{
			Initialise();
			if (pIndex < 0 || pIndex >= s_BuildOrder.Count)
			{
				Debug.LogError("Scene with build index " + pIndex + " couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			return s_BuildOrder[pIndex];
		}

		public static void LoadScene(string pSceneName) { LoadScene(pSceneName, LoadSceneMode.Single); }
		public static void LoadScene(int pSceneBuildIndex) { string tmpName = NameOf(pSceneBuildIndex); if (tmpName != null) LoadScene(tmpName); }
		/// <summary>Loads the scene at the end of the current frame.</summary>
		public static void LoadScene(string pSceneName, LoadSceneMode pMode) { Initialise(); new AsyncOperation(0, () => LoadNow(pSceneName, pMode)); }

		/// <summary>Loads the scene over the next frames; done once it is built.</summary>
		public static AsyncOperation LoadSceneAsync(string pSceneName, LoadSceneMode pMode) { Initialise(); return new AsyncOperation(2, () => LoadNow(pSceneName, pMode)); }

		/// <summary>Destroys the scene's objects and marks it unloaded.</summary>
		private static void ClearScene(SceneData pScene)
		{
			foreach (GameObject tmpRoot in new Scene(pScene).GetRootGameObjects()) CWorld.DestroyNow(tmpRoot, false);
			pScene.m_IsLoaded = false;
			CWorld.Compact();
		}

		private static void LoadNow(string pSceneName, LoadSceneMode pMode)
		{
			// Unlike Unity, which logs an error and loads nothing for a scene name not in the
			// build settings, an unregistered name here still gets a scene with build index -1. A
			// Single load of such a name still destroys the loaded scenes and makes the new one
			// active.
			SceneData tmpScene = new SceneData { m_Name = pSceneName, m_BuildIndex = s_BuildOrder.IndexOf(pSceneName), m_IsLoaded = true };
			if (pMode == LoadSceneMode.Single)
			{
				foreach (SceneData tmpOld in s_Loaded.ToArray()) ClearScene(tmpOld);
				s_Loaded.Clear();
				s_Active = tmpScene;
			}
			s_Loaded.Add(tmpScene);
			Action tmpBuilder;
			if (s_Builders.TryGetValue(pSceneName, out tmpBuilder) && tmpBuilder != null)
			{
				SceneData tmpPreviousBuilding = s_Building;
				s_Building = tmpScene;
				try { tmpBuilder(); }
				catch (Exception tmpException) { Debug.LogException(tmpException); }
				finally { s_Building = tmpPreviousBuilding; }
			}
			UnityAction<Scene, LoadSceneMode> tmpLoaded = sceneLoaded;
			if (tmpLoaded != null) Raise(tmpLoaded, new Scene(tmpScene), pMode);
			if (pMode == LoadSceneMode.Single) CWorld.Broadcast("OnLevelWasLoaded", tmpScene.m_BuildIndex);
		}

		#endregion
	}
}
