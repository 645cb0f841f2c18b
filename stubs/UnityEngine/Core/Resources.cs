// Stand-in for UnityEngine.Resources and TextAsset: assets from a folder of JSON/text files and host-registered prefab builders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>A text or binary file loaded from Resources.</summary>
	public class TextAsset : Object
	{
		private readonly byte[] m_Bytes;
		internal TextAsset(byte[] pBytes) { this.m_Bytes = pBytes ?? new byte[0]; }
		public string text { get { return Encoding.UTF8.GetString(this.m_Bytes).TrimStart('\uFEFF'); } }
		public override string ToString() { return this.text; }
	}

	/// <summary>Loads assets by path: prefabs from builders the host registers, ScriptableObjects from JSON, TextAssets from text files.</summary>
	public static class Resources
	{
		public static Object Load(string pPath) { return CResources.Load(pPath, typeof(Object)); }
		public static T Load<T>(string pPath) where T : Object { return CResources.Load(pPath, typeof(T)) as T; }
		public static T[] LoadAll<T>(string pPath) where T : Object { return CResources.LoadAll(pPath, typeof(T)).ConvertAll(pItem => (T)pItem).ToArray(); }
	}

	/// <summary>The Resources store behind Resources and EngineHost.</summary>
	internal static class CResources
	{
		#region Fields
		private static readonly string[] s_TextExtensions = { ".json", ".txt", ".xml", ".csv", ".bytes", ".html", ".htm", ".yaml", ".md" };
		internal static readonly Dictionary<string, Func<GameObject>> s_PrefabBuilders = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
		private static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		private static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		private static readonly Dictionary<string, Type> s_TypeCache = new Dictionary<string, Type>();
		#endregion

		internal static string Folder
		{
			// Files are read from a Resources folder beside the program when they are loaded, not
			// from assets packed into a build as in Unity.
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		internal static void ClearCache()
		{
			s_Prefabs.Clear();
			s_Assets.Clear();
		}

		private static string Normalize(string pPath)
		{
			return (pPath ?? "").Replace('\\', '/').Trim().Trim('/');
		}

		internal static Type FindType(string pName)
		{
			if (string.IsNullOrEmpty(pName)) return null;
			Type tmpType;
			lock (s_TypeCache)
			{
				if (s_TypeCache.TryGetValue(pName, out tmpType)) return tmpType;
			}
			foreach (System.Reflection.Assembly tmpAssembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				tmpType = tmpAssembly.GetType(pName, false);
				if (tmpType != null) break;
			}
			if (tmpType == null && pName.IndexOf('.') < 0)
			{
				foreach (System.Reflection.Assembly tmpAssembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] tmpTypes;
					try { tmpTypes = tmpAssembly.GetTypes(); }
					catch (System.Reflection.ReflectionTypeLoadException tmpException) { tmpTypes = tmpException.Types; }
					foreach (Type tmpCandidate in tmpTypes) if (tmpCandidate != null && tmpCandidate.Name == pName) { tmpType = tmpCandidate; break; }
					if (tmpType != null) break;
				}
			}
			lock (s_TypeCache) s_TypeCache[pName] = tmpType;
			return tmpType;
		}

		#region Load
		internal static Object Load(string pPath, Type pType)
		{
			if (pType == null) pType = typeof(Object);
			string tmpPath = Normalize(pPath);
			if (tmpPath.Length == 0) return null;

			GameObject tmpPrefab = LoadPrefab(tmpPath);
			if (tmpPrefab != null)
			{
				if (pType.IsInstanceOfType(tmpPrefab)) return tmpPrefab;
				if (typeof(Component).IsAssignableFrom(pType) || pType.IsInterface) return tmpPrefab.GetComponent(pType);
			}

			bool tmpWantsText = pType == typeof(TextAsset);
			bool tmpWantsScriptable = typeof(ScriptableObject).IsAssignableFrom(pType) || pType == typeof(Object);
			if (tmpWantsScriptable && !tmpWantsText)
			{
				Object tmpScriptable = LoadScriptable(tmpPath, pType);
				if (tmpScriptable != null) return tmpScriptable;
			}
			if (pType.IsAssignableFrom(typeof(TextAsset))) return LoadText(tmpPath);
			return null;
		}

		/// <summary>
		/// Unlike Unity, which reads prefabs from asset files under Resources folders, a prefab
		/// here exists only if the host registered a builder for its exact path. The first object
		/// that builder returns is cached, and later loads of that path return it.
		/// </summary>
		private static GameObject LoadPrefab(string pPath)
		{
			GameObject tmpPrefab;
			if (s_Prefabs.TryGetValue(pPath, out tmpPrefab) && tmpPrefab != null) return tmpPrefab;
			Func<GameObject> tmpBuilder;
			if (!s_PrefabBuilders.TryGetValue(pPath, out tmpBuilder)) return null;
			CWorld.s_AssetDepth++;
			try { tmpPrefab = tmpBuilder(); }
			finally { CWorld.s_AssetDepth--; }
			if (tmpPrefab == null) return null;
			if (string.IsNullOrEmpty(tmpPrefab.name) || tmpPrefab.name == "New Game Object") tmpPrefab.name = Path.GetFileName(pPath);
			s_Prefabs[pPath] = tmpPrefab;
			return tmpPrefab;
		}

		/// <summary>
		/// Unity loads a ScriptableObject from its serialized asset and gives a .json file as a
		/// TextAsset. Here the .json file itself becomes the asset, with its m_Script string naming
		/// the type through FindType. So Load of Object returns a ScriptableObject for such a file
		/// rather than a TextAsset.
		/// </summary>
		private static Object LoadScriptable(string pPath, Type pType)
		{
			string tmpFile = Path.Combine(Folder, pPath + ".json");
			Object tmpCached;
			if (s_Assets.TryGetValue("so:" + pPath, out tmpCached))
				return tmpCached != null && pType.IsInstanceOfType(tmpCached) ? tmpCached : null;
			if (!File.Exists(tmpFile)) return null;
			string tmpJson = File.ReadAllText(tmpFile);
			Type tmpConcrete = null;
			try
			{
				using (JsonDocument tmpDocument = JsonDocument.Parse(tmpJson, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
				{
					JsonElement tmpScript;
					if (tmpDocument.RootElement.ValueKind == JsonValueKind.Object && tmpDocument.RootElement.TryGetProperty("m_Script", out tmpScript) && tmpScript.ValueKind == JsonValueKind.String)
					{
						tmpConcrete = FindType(tmpScript.GetString());
						if (tmpConcrete == null) Debug.LogWarning("Resources: the script '" + tmpScript.GetString() + "' named by " + tmpFile + " was not found.");
					}
				}
			}
			catch (JsonException tmpException)
			{
				Debug.LogError("Resources: " + tmpFile + " is not valid JSON: " + tmpException.Message);
				return null;
			}
			if (tmpConcrete == null && !pType.IsAbstract && pType != typeof(Object) && pType != typeof(ScriptableObject)) tmpConcrete = pType;
			if (tmpConcrete == null || !typeof(ScriptableObject).IsAssignableFrom(tmpConcrete) || tmpConcrete.IsAbstract) return null;
			ScriptableObject tmpAsset = ScriptableObject.CreateInstance(tmpConcrete, false);
			JsonUtility.FromJsonOverwrite(tmpJson, tmpAsset);
			tmpAsset.name = Path.GetFileName(pPath);
			s_Assets["so:" + pPath] = tmpAsset;
			ScriptableObject.SendCreationMessages(tmpAsset);
			return pType.IsInstanceOfType(tmpAsset) ? tmpAsset : null;
		}

		private static TextAsset LoadText(string pPath)
		{
			Object tmpCached;
			if (s_Assets.TryGetValue("text:" + pPath, out tmpCached)) return (TextAsset)tmpCached;
			foreach (string tmpExtension in s_TextExtensions)
			{
				string tmpFile = Path.Combine(Folder, pPath + tmpExtension);
				if (!File.Exists(tmpFile)) continue;
				TextAsset tmpAsset = new TextAsset(File.ReadAllBytes(tmpFile));
				tmpAsset.name = Path.GetFileName(pPath);
				s_Assets["text:" + pPath] = tmpAsset;
				return tmpAsset;
			}
			return null;
		}

		/// <summary>Every asset under a folder (and its subfolders) that is of the type.</summary>
		internal static List<Object> LoadAll(string pPath, Type pType)
		{
			string tmpFolder = Normalize(pPath);
			SortedSet<string> tmpPaths = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
			string tmpDirectory = tmpFolder.Length == 0 ? Folder : Path.Combine(Folder, tmpFolder);
			if (Directory.Exists(tmpDirectory))
			{
				foreach (string tmpFile in Directory.GetFiles(tmpDirectory, "*", SearchOption.AllDirectories))
				{
					if (Array.IndexOf(s_TextExtensions, Path.GetExtension(tmpFile).ToLowerInvariant()) < 0) continue;
					string tmpRelative = Path.GetRelativePath(Folder, tmpFile).Replace('\\', '/');
					tmpPaths.Add(tmpRelative.Substring(0, tmpRelative.Length - Path.GetExtension(tmpRelative).Length));
				}
			}
			foreach (string tmpPrefabPath in s_PrefabBuilders.Keys)
			{
				string tmpNormalized = Normalize(tmpPrefabPath);
				if (tmpFolder.Length == 0 || tmpNormalized.StartsWith(tmpFolder + "/", StringComparison.OrdinalIgnoreCase)) tmpPaths.Add(tmpNormalized);
			}
			List<Object> tmpResult = new List<Object>();
			foreach (string tmpAssetPath in tmpPaths)
			{
				Object tmpAsset = Load(tmpAssetPath, pType);
				if (tmpAsset != null && pType.IsInstanceOfType(tmpAsset) && !tmpResult.Contains(tmpAsset)) tmpResult.Add(tmpAsset);
			}
			return tmpResult;
		}
		#endregion
	}
}
