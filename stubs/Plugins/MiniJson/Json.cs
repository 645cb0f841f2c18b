// Stand-in for MiniJSON's Json: JSON text to and from Dictionary<string, object> / List<object> / string / long / double / bool / null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>
/// Reads and writes JSON with plain .NET values: an object becomes a <c>Dictionary&lt;string, object&gt;</c>,
/// an array a <c>List&lt;object&gt;</c>, a whole number a <c>long</c>, any other number a <c>double</c>.
/// </summary>
public static class Json
{
	#region Deserialize

	/// <summary>
	/// Parses <paramref name="pJson"/>; returns null when it is null or not valid JSON.
	/// </summary>
	public static object Deserialize(string pJson)
	{
		if (pJson == null)
		{
			return null;
		}
		try
		{
			using (JsonDocument tmpDocument = JsonDocument.Parse(pJson))
			{
				return ToValue(tmpDocument.RootElement);
			}
		}
		catch (JsonException)
		{
			return null;
		}
	}

	private static object ToValue(JsonElement pElement)
	{
		switch (pElement.ValueKind)
		{
			case JsonValueKind.Object:
				Dictionary<string, object> tmpObject = new Dictionary<string, object>();
				foreach (JsonProperty tmpProperty in pElement.EnumerateObject())
				{
					tmpObject[tmpProperty.Name] = ToValue(tmpProperty.Value);
				}
				return tmpObject;
			case JsonValueKind.Array:
				List<object> tmpArray = new List<object>();
				foreach (JsonElement tmpItem in pElement.EnumerateArray())
				{
					tmpArray.Add(ToValue(tmpItem));
				}
				return tmpArray;
			case JsonValueKind.String:
				return pElement.GetString();
			case JsonValueKind.Number:
				long tmpLong;
				if (pElement.GetRawText().IndexOfAny(new[] { '.', 'e', 'E' }) < 0 && pElement.TryGetInt64(out tmpLong))
				{
					return tmpLong;
				}
				return pElement.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}

	#endregion

	#region Serialize

	/// <summary>
	/// Writes <paramref name="pObject"/> as JSON: dictionaries as objects, other collections as arrays,
	/// numbers and booleans as such, anything else as its string.
	/// </summary>
	public static string Serialize(object pObject)
	{
		using (MemoryStream tmpStream = new MemoryStream())
		{
			using (Utf8JsonWriter tmpWriter = new Utf8JsonWriter(tmpStream, new JsonWriterOptions() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
			{
				Write(tmpWriter, pObject);
			}
			return Encoding.UTF8.GetString(tmpStream.ToArray());
		}
	}

	private static void Write(Utf8JsonWriter pWriter, object pValue)
	{
		if (pValue == null)
		{
			pWriter.WriteNullValue();
		}
		else if (pValue is string || pValue is char || pValue is Enum)
		{
			pWriter.WriteStringValue(pValue.ToString());
		}
		else if (pValue is bool)
		{
			pWriter.WriteBooleanValue((bool)pValue);
		}
		else if (pValue is IDictionary)
		{
			pWriter.WriteStartObject();
			foreach (DictionaryEntry tmpEntry in (IDictionary)pValue)
			{
				pWriter.WritePropertyName(tmpEntry.Key.ToString());
				Write(pWriter, tmpEntry.Value);
			}
			pWriter.WriteEndObject();
		}
		else if (pValue is IEnumerable)
		{
			pWriter.WriteStartArray();
			foreach (object tmpItem in (IEnumerable)pValue)
			{
				Write(pWriter, tmpItem);
			}
			pWriter.WriteEndArray();
		}
		else if (pValue is float)
		{
			float tmpFloat = (float)pValue;
			if (float.IsFinite(tmpFloat))
			{
				pWriter.WriteRawValue(tmpFloat.ToString("R", CultureInfo.InvariantCulture));
			}
			else
			{
				pWriter.WriteNullValue();
			}
		}
		else if (pValue is double || pValue is decimal)
		{
			double tmpDouble = Convert.ToDouble(pValue, CultureInfo.InvariantCulture);
			if (double.IsFinite(tmpDouble))
			{
				pWriter.WriteNumberValue(tmpDouble);
			}
			else
			{
				pWriter.WriteNullValue();
			}
		}
		else if (pValue is sbyte || pValue is byte || pValue is short || pValue is ushort || pValue is int || pValue is uint || pValue is long)
		{
			pWriter.WriteNumberValue(Convert.ToInt64(pValue, CultureInfo.InvariantCulture));
		}
		else if (pValue is ulong)
		{
			pWriter.WriteNumberValue((ulong)pValue);
		}
		else
		{
			pWriter.WriteStringValue(pValue.ToString());
		}
	}

	#endregion
}
