// Stand-in for MiniJSON's Json: JSON text to Dictionary<string, object> / List<object> / string / long / double / bool / null.
using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// Reads JSON into plain .NET values: an object becomes a <c>Dictionary&lt;string, object&gt;</c>,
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
}
