// Stand-in for UnityEngine.PlayerPrefs: a key-value store kept in a JSON file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Int, float and string values by key; read from "PlayerPrefs.json" in persistentDataPath, written by Save() and on quit.</summary>
	public sealed class PlayerPrefs
	{
		#region Fields
		internal const string C_FILE_NAME = "PlayerPrefs.json";
		private static Dictionary<string, object> s_Values;
		private static readonly object s_Lock = new object();
		#endregion

		#region Store
		/// <summary>
		/// On Android, Unity keeps PlayerPrefs in the app's shared preferences, but this stub
		/// stores them as a JSON file in persistentDataPath, so values persist as that file in the
		/// folder handed to EngineHost.Reset.
		/// </summary>
		internal static string FilePath { get { return Path.Combine(Application.persistentDataPath, C_FILE_NAME); } }

		private static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values == null) Reload();
				return s_Values;
			}
		}

		/// <summary>Drops the values in memory and reads the file again.</summary>
		internal static void Reload()
		{
			Dictionary<string, object> tmpValues = new Dictionary<string, object>();
			string tmpPath = FilePath;
			if (File.Exists(tmpPath))
			{
				try
				{
					using (JsonDocument tmpDocument = JsonDocument.Parse(File.ReadAllText(tmpPath)))
					{
						foreach (JsonProperty tmpEntry in tmpDocument.RootElement.EnumerateObject())
						{
							string tmpType = tmpEntry.Value.GetProperty("type").GetString();
							JsonElement tmpValue = tmpEntry.Value.GetProperty("value");
							if (tmpType == "int") tmpValues[tmpEntry.Name] = tmpValue.GetInt32();
							else if (tmpType == "float") tmpValues[tmpEntry.Name] = tmpValue.ValueKind == JsonValueKind.String ? float.Parse(tmpValue.GetString(), CultureInfo.InvariantCulture) : (float)tmpValue.GetDouble();
							else tmpValues[tmpEntry.Name] = tmpValue.GetString() ?? "";
						}
					}
				}
				catch (Exception tmpException) when (tmpException is JsonException || tmpException is InvalidOperationException || tmpException is KeyNotFoundException || tmpException is FormatException || tmpException is IOException)
				{
					Debug.LogWarning("PlayerPrefs: could not read " + tmpPath + ": " + tmpException.Message);
				}
			}
			lock (s_Lock) s_Values = tmpValues;
		}

		public static void Save()
		{
			StringBuilder tmpJson = new StringBuilder();
			using (MemoryStream tmpStream = new MemoryStream())
			{
				using (Utf8JsonWriter tmpWriter = new Utf8JsonWriter(tmpStream, new JsonWriterOptions { Indented = true }))
				{
					tmpWriter.WriteStartObject();
					lock (s_Lock)
					{
						foreach (KeyValuePair<string, object> tmpEntry in Values)
						{
							tmpWriter.WriteStartObject(tmpEntry.Key);
							if (tmpEntry.Value is int) { tmpWriter.WriteString("type", "int"); tmpWriter.WriteNumber("value", (int)tmpEntry.Value); }
							else if (tmpEntry.Value is float) { tmpWriter.WriteString("type", "float"); tmpWriter.WriteString("value", ((float)tmpEntry.Value).ToString("R", CultureInfo.InvariantCulture)); }
							else { tmpWriter.WriteString("type", "string"); tmpWriter.WriteString("value", (string)tmpEntry.Value); }
							tmpWriter.WriteEndObject();
						}
					}
					tmpWriter.WriteEndObject();
				}
				string tmpPath = FilePath;
				string tmpTemporary = tmpPath + ".tmp";
				File.WriteAllBytes(tmpTemporary, tmpStream.ToArray());
				File.Move(tmpTemporary, tmpPath, true);
			}
		}

		private static void Set(string pKey, object pValue)
		{
			if (pKey == null) throw new ArgumentNullException("key");
			lock (s_Lock) Values[pKey] = pValue;
		}

		private static T Get<T>(string pKey, T pDefault)
		{
			object tmpValue;
			lock (s_Lock)
			{
				if (pKey != null && Values.TryGetValue(pKey, out tmpValue) && tmpValue is T) return (T)tmpValue;
			}
			return pDefault;
		}
		#endregion

		#region API
		public static void SetInt(string pKey, int pValue) { Set(pKey, pValue); }
		public static int GetInt(string pKey, int pDefaultValue) { return Get(pKey, pDefaultValue); }
		public static int GetInt(string pKey) { return Get(pKey, 0); }
		public static void SetFloat(string pKey, float pValue) { Set(pKey, pValue); }
		/// <summary>
		/// Unity's GetFloat can be called with only a key and then defaults to 0, but this stub has
		/// no such form, so every call must pass a default.
		/// </summary>
		public static float GetFloat(string pKey, float pDefaultValue) { return Get(pKey, pDefaultValue); }
		public static void SetString(string pKey, string pValue) { Set(pKey, pValue ?? ""); }
		public static string GetString(string pKey, string pDefaultValue) { return Get(pKey, pDefaultValue); }
		public static string GetString(string pKey) { return Get(pKey, ""); }
		public static bool HasKey(string pKey) { lock (s_Lock) return pKey != null && Values.ContainsKey(pKey); }
		public static void DeleteKey(string pKey) { lock (s_Lock) if (pKey != null) Values.Remove(pKey); }
		public static void DeleteAll() { lock (s_Lock) Values.Clear(); }
		#endregion
	}
}
