// Stand-in for UnityEngine.JsonUtility: JSON by the engine's serialization rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Reads and writes the serialized fields of an object as JSON (enums as numbers; no properties or dictionaries).</summary>
	public static class JsonUtility
	{
		#region Write
		public static string ToJson(object pObject) { return ToJson(pObject, false); }

		public static string ToJson(object pObject, bool pPrettyPrint)
		{
			if (pObject == null) return "";
			// Unlike Unity, which throws an ArgumentException for a UnityEngine.Object that is
			// neither a MonoBehaviour nor a ScriptableObject, this stub has no such check and
			// writes the serialized fields of any engine object.
			Type tmpType = pObject.GetType();
			if (CSerialization.IsPrimitive(tmpType) || tmpType.IsArray || CSerialization.GetListElement(tmpType) != null) return "{}";
			StringBuilder tmpBuilder = new StringBuilder();
			WriteObject(tmpBuilder, pObject, tmpType, 0, pPrettyPrint);
			return tmpBuilder.ToString();
		}

		private static void NewLine(StringBuilder pBuilder, bool pPretty, int pIndent)
		{
			if (!pPretty) return;
			pBuilder.Append('\n');
			pBuilder.Append(' ', pIndent * 4);
		}

		private static void WriteObject(StringBuilder pBuilder, object pValue, Type pType, int pDepth, bool pPretty)
		{
			pBuilder.Append('{');
			bool tmpFirst = true;
			if (pDepth <= CSerialization.C_MAX_DEPTH)
			{
				foreach (FieldInfo tmpField in CSerialization.GetFields(pType))
				{
					if (!tmpFirst) pBuilder.Append(',');
					tmpFirst = false;
					NewLine(pBuilder, pPretty, pDepth + 1);
					WriteString(pBuilder, tmpField.Name);
					pBuilder.Append(pPretty ? ": " : ":");
					WriteValue(pBuilder, tmpField.GetValue(pValue), tmpField.FieldType, pDepth + 1, pPretty);
				}
			}
			if (!tmpFirst) NewLine(pBuilder, pPretty, pDepth);
			pBuilder.Append('}');
		}

		private static void WriteValue(StringBuilder pBuilder, object pValue, Type pType, int pDepth, bool pPretty)
		{
			CSerialization.CPrimitiveWrapper tmpWrapper = CSerialization.IsPrimitive(pType) ? null : CSerialization.GetWrapper(pType);
			if (tmpWrapper != null)
			{
				pType = tmpWrapper.m_Primitive;
				pValue = pValue == null ? null : tmpWrapper.Unwrap(pValue);
			}
			if (pType == typeof(string)) { WriteString(pBuilder, (string)pValue ?? ""); return; }
			if (pType == typeof(bool)) { pBuilder.Append(pValue != null && (bool)pValue ? "true" : "false"); return; }
			if (pType.IsEnum) { pBuilder.Append(Convert.ToInt64(pValue, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)); return; }
			if (pType == typeof(float)) { WriteNumber(pBuilder, ((float)(pValue ?? 0f)).ToString("R", CultureInfo.InvariantCulture)); return; }
			if (pType == typeof(double)) { WriteNumber(pBuilder, ((double)(pValue ?? 0d)).ToString("R", CultureInfo.InvariantCulture)); return; }
			if (pType == typeof(char)) { pBuilder.Append(((int)(char)(pValue ?? '\0')).ToString(CultureInfo.InvariantCulture)); return; }
			if (pType.IsPrimitive || pType == typeof(decimal)) { pBuilder.Append(Convert.ToString(pValue ?? 0, CultureInfo.InvariantCulture)); return; }
			if (typeof(Object).IsAssignableFrom(pType))
			{
				Object tmpObject = pValue as Object;
				pBuilder.Append("{\"instanceID\":").Append(tmpObject != null ? tmpObject.GetInstanceID() : 0).Append('}');
				return;
			}
			Type tmpElement = pType.IsArray ? pType.GetElementType() : CSerialization.GetListElement(pType);
			if (tmpElement != null)
			{
				pBuilder.Append('[');
				IList tmpList = pValue as IList;
				if (tmpList != null)
				{
					for (int i = 0; i < tmpList.Count; i++)
					{
						if (i > 0) pBuilder.Append(',');
						NewLine(pBuilder, pPretty, pDepth + 1);
						WriteValue(pBuilder, tmpList[i], tmpElement, pDepth + 1, pPretty);
					}
					if (tmpList.Count > 0) NewLine(pBuilder, pPretty, pDepth);
				}
				pBuilder.Append(']');
				return;
			}
			if (pValue == null) pValue = CSerialization.CreateDefault(pType);
			WriteObject(pBuilder, pValue, pType, pDepth, pPretty);
		}

		private static void WriteNumber(StringBuilder pBuilder, string pText)
		{
			if (pText == "NaN" || pText.Contains("Infinity")) WriteString(pBuilder, pText);
			else pBuilder.Append(pText);
		}

		private static void WriteString(StringBuilder pBuilder, string pText)
		{
			pBuilder.Append('"');
			foreach (char tmpChar in pText)
			{
				switch (tmpChar)
				{
					case '"': pBuilder.Append("\\\""); break;
					case '\\': pBuilder.Append("\\\\"); break;
					case '\n': pBuilder.Append("\\n"); break;
					case '\r': pBuilder.Append("\\r"); break;
					case '\t': pBuilder.Append("\\t"); break;
					case '\b': pBuilder.Append("\\b"); break;
					case '\f': pBuilder.Append("\\f"); break;
					default:
						if (tmpChar < ' ') pBuilder.Append("\\u").Append(((int)tmpChar).ToString("x4"));
						else pBuilder.Append(tmpChar);
						break;
				}
			}
			pBuilder.Append('"');
		}
		#endregion

		#region Read
		public static T FromJson<T>(string pJson) { return (T)FromJson(pJson, typeof(T)); }

		public static object FromJson(string pJson, Type pType)
		{
			if (pType == null) throw new ArgumentNullException("type");
			// Unity returns null only for null or empty text, while this stub also returns null
			// for text that is only whitespace.
			if (string.IsNullOrWhiteSpace(pJson)) return null;
			// Unity rejects every UnityEngine.Object subclass here, but this stub rejects only
			// MonoBehaviour and ScriptableObject, so other engine types are created and filled.
			if (typeof(MonoBehaviour).IsAssignableFrom(pType) || typeof(ScriptableObject).IsAssignableFrom(pType))
				throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + pType.Name + ".'");
			if (pType.IsAbstract || pType.IsInterface) throw new ArgumentException("Cannot deserialize JSON to an abstract type '" + pType.Name + "'.");
			object tmpInstance = CSerialization.CreateDefault(pType);
			Overwrite(pJson, tmpInstance);
			return tmpInstance;
		}

		public static void FromJsonOverwrite(string pJson, object pObjectToOverwrite)
		{
			if (pObjectToOverwrite == null) throw new ArgumentNullException("objectToOverwrite");
			// Unity also throws an ArgumentException when the target is an engine object other
			// than a MonoBehaviour or ScriptableObject, but this stub overwrites the fields of any
			// object.
			if (string.IsNullOrWhiteSpace(pJson)) return;
			Overwrite(pJson, pObjectToOverwrite);
		}

		private static void Overwrite(string pJson, object pTarget)
		{
			JsonDocument tmpDocument;
			try
			{
				tmpDocument = JsonDocument.Parse(pJson, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
			}
			catch (JsonException tmpException)
			{
				throw new ArgumentException("JSON parse error: " + tmpException.Message);
			}
			using (tmpDocument)
			{
				if (tmpDocument.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
				ReadFields(tmpDocument.RootElement, pTarget, pTarget.GetType(), 0);
			}
		}

		private static void ReadFields(JsonElement pElement, object pTarget, Type pType, int pDepth)
		{
			if (pDepth > CSerialization.C_MAX_DEPTH) return;
			foreach (FieldInfo tmpField in CSerialization.GetFields(pType))
			{
				JsonElement tmpValue;
				if (!pElement.TryGetProperty(tmpField.Name, out tmpValue)) continue;
				bool tmpOk;
				object tmpRead = ReadValue(tmpValue, tmpField.FieldType, tmpField.GetValue(pTarget), pDepth + 1, out tmpOk);
				if (tmpOk) tmpField.SetValue(pTarget, tmpRead);
			}
		}

		private static object ReadValue(JsonElement pElement, Type pType, object pExisting, int pDepth, out bool pOk)
		{
			pOk = true;
			CSerialization.CPrimitiveWrapper tmpWrapper = CSerialization.IsPrimitive(pType) ? null : CSerialization.GetWrapper(pType);
			if (tmpWrapper != null)
			{
				object tmpPrimitive = ReadValue(pElement, tmpWrapper.m_Primitive, null, pDepth, out pOk);
				return pOk ? tmpWrapper.Wrap(tmpPrimitive) : null;
			}
			try
			{
				if (pType == typeof(string))
				{
					if (pElement.ValueKind == JsonValueKind.String) return pElement.GetString();
					if (pElement.ValueKind == JsonValueKind.Null) return "";
					if (pElement.ValueKind == JsonValueKind.Number || pElement.ValueKind == JsonValueKind.True || pElement.ValueKind == JsonValueKind.False) return pElement.GetRawText();
					pOk = false;
					return null;
				}
				if (pType == typeof(bool))
				{
					if (pElement.ValueKind == JsonValueKind.True || pElement.ValueKind == JsonValueKind.False) return pElement.GetBoolean();
					if (pElement.ValueKind == JsonValueKind.Number) return pElement.GetDouble() != 0d;
					if (pElement.ValueKind == JsonValueKind.String) return bool.Parse(pElement.GetString());
					pOk = false;
					return null;
				}
				if (pType.IsEnum)
				{
					if (pElement.ValueKind == JsonValueKind.Number) return Enum.ToObject(pType, pElement.TryGetInt64(out long tmpLong) ? tmpLong : (long)pElement.GetDouble());
					if (pElement.ValueKind == JsonValueKind.String) return Enum.Parse(pType, pElement.GetString(), true);
					pOk = false;
					return null;
				}
				if (pType.IsPrimitive || pType == typeof(decimal))
				{
					if (pType == typeof(char) && pElement.ValueKind == JsonValueKind.String) { string tmpText = pElement.GetString(); return tmpText.Length > 0 ? tmpText[0] : '\0'; }
					if (pElement.ValueKind == JsonValueKind.Number)
					{
						if (pType == typeof(float)) return (float)pElement.GetDouble();
						if (pType == typeof(double)) return pElement.GetDouble();
						if (pType == typeof(decimal)) return pElement.GetDecimal();
						if (pType == typeof(ulong)) return pElement.TryGetUInt64(out ulong tmpUlong) ? tmpUlong : (ulong)pElement.GetDouble();
						if (pType == typeof(char)) return (char)pElement.GetInt32();
						long tmpValue = pElement.TryGetInt64(out long tmpInteger) ? tmpInteger : (long)pElement.GetDouble();
						return Convert.ChangeType(tmpValue, pType, CultureInfo.InvariantCulture);
					}
					if (pElement.ValueKind == JsonValueKind.String) return Convert.ChangeType(pElement.GetString(), pType, CultureInfo.InvariantCulture);
					if (pElement.ValueKind == JsonValueKind.True || pElement.ValueKind == JsonValueKind.False) return Convert.ChangeType(pElement.GetBoolean() ? 1 : 0, pType, CultureInfo.InvariantCulture);
					pOk = false;
					return null;
				}
			}
			catch (Exception tmpException) when (tmpException is FormatException || tmpException is OverflowException || tmpException is ArgumentException || tmpException is InvalidCastException)
			{
				pOk = false;
				return null;
			}
			if (typeof(Object).IsAssignableFrom(pType)) { pOk = false; return null; }
			Type tmpElement = pType.IsArray ? pType.GetElementType() : CSerialization.GetListElement(pType);
			if (tmpElement != null)
			{
				if (pElement.ValueKind != JsonValueKind.Array) { pOk = pElement.ValueKind == JsonValueKind.Null; return pOk ? CSerialization.CreateDefault(pType) : null; }
				List<object> tmpItems = new List<object>();
				foreach (JsonElement tmpItem in pElement.EnumerateArray())
				{
					bool tmpItemOk;
					object tmpRead = ReadValue(tmpItem, tmpElement, null, pDepth + 1, out tmpItemOk);
					tmpItems.Add(tmpItemOk ? tmpRead : DefaultOf(tmpElement));
				}
				if (pType.IsArray)
				{
					Array tmpArray = Array.CreateInstance(tmpElement, tmpItems.Count);
					for (int i = 0; i < tmpItems.Count; i++) tmpArray.SetValue(tmpItems[i], i);
					return tmpArray;
				}
				IList tmpList = (IList)Activator.CreateInstance(pType);
				foreach (object tmpItem in tmpItems) tmpList.Add(tmpItem);
				return tmpList;
			}
			if (pElement.ValueKind != JsonValueKind.Object) { pOk = false; return null; }
			object tmpInstance = pExisting ?? CSerialization.CreateDefault(pType);
			ReadFields(pElement, tmpInstance, pType, pDepth);
			return tmpInstance;
		}

		private static object DefaultOf(Type pType)
		{
			if (pType == typeof(string)) return "";
			if (pType.IsValueType) return Activator.CreateInstance(pType);
			if (typeof(Object).IsAssignableFrom(pType)) return null;
			return CSerialization.IsSerializableType(pType) ? CSerialization.CreateDefault(pType) : null;
		}
		#endregion
	}
}
