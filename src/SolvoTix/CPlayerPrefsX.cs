/*
 * Typed access to PlayerPrefs. Int, float and string go to PlayerPrefs as they are; a bool is stored
 * as the int 1 or 0; a long and a Vector3 are stored as invariant-culture strings ("123",
 * "1.5;0;-2"), so they survive the round trip exactly. The setters return true when the value was
 * written.
 */
using System.Globalization;
using UnityEngine;

namespace SolvoTix
{
	public static class CPlayerPrefsX
	{
		#region Constants
		/// <summary>
		/// Invariant-culture number text never contains a semicolon, so splitting on it gives back
		/// exactly the three parts that SetVector3 wrote.
		/// </summary>
		private const char VECTOR_SEPARATOR = ';';
		#endregion

		#region Int
		public static bool SetInt(string pKey, int pValue)
		{
			PlayerPrefs.SetInt(pKey, pValue);
			return true;
		}

		public static int GetInt(string pKey, int pDefaultValue = 0)
		{
			return PlayerPrefs.GetInt(pKey, pDefaultValue);
		}
		#endregion

		#region Bool
		public static bool SetBool(string pKey, bool pValue)
		{
			PlayerPrefs.SetInt(pKey, pValue ? 1 : 0);
			return true;
		}

		public static bool GetBool(string pKey, bool pDefaultValue = false)
		{
			if (!PlayerPrefs.HasKey(pKey))
			{
				return pDefaultValue;
			}
			// Any stored nonzero int reads as true, so a value of 2 written with SetInt comes back
			// true from GetBool.
			return PlayerPrefs.GetInt(pKey, pDefaultValue ? 1 : 0) != 0;
		}
		#endregion

		#region Float
		public static bool SetFloat(string pKey, float pValue)
		{
			PlayerPrefs.SetFloat(pKey, pValue);
			return true;
		}

		public static float GetFloat(string pKey, float pDefaultValue = 0f)
		{
			return PlayerPrefs.GetFloat(pKey, pDefaultValue);
		}
		#endregion

		#region String
		public static bool SetString(string pKey, string pValue)
		{
			PlayerPrefs.SetString(pKey, pValue);
			return true;
		}

		public static string GetString(string pKey, string pDefaultValue = "")
		{
			return PlayerPrefs.GetString(pKey, pDefaultValue);
		}
		#endregion

		#region Long
		public static bool SetLong(string pKey, long pValue)
		{
			PlayerPrefs.SetString(pKey, pValue.ToString(CultureInfo.InvariantCulture));
			return true;
		}

		public static long GetLong(string pKey, long pDefaultValue = 0)
		{
			long tmpValue;
			// Missing keys, text that is not an integer and numbers beyond the long range (such as
			// "9223372036854775808") all fall through to pDefaultValue.
			if (PlayerPrefs.HasKey(pKey) && long.TryParse(PlayerPrefs.GetString(pKey, string.Empty), NumberStyles.Integer, CultureInfo.InvariantCulture, out tmpValue))
			{
				return tmpValue;
			}
			return pDefaultValue;
		}
		#endregion

		#region Vector3
		public static bool SetVector3(string pKey, Vector3 pValue)
		{
			// The "R" format writes text that parses back to the same float, e.g. (1.5, 0, -2)
			// becomes "1.5;0;-2"; the invariant culture keeps the decimal point a dot whatever the
			// device locale.
			string tmpText = pValue.x.ToString("R", CultureInfo.InvariantCulture) + VECTOR_SEPARATOR
				+ pValue.y.ToString("R", CultureInfo.InvariantCulture) + VECTOR_SEPARATOR
				+ pValue.z.ToString("R", CultureInfo.InvariantCulture);
			PlayerPrefs.SetString(pKey, tmpText);
			return true;
		}

		public static Vector3 GetVector3(string pKey, Vector3 pDefaultValue)
		{
			if (!PlayerPrefs.HasKey(pKey))
			{
				return pDefaultValue;
			}
			// An empty or malformed stored string splits into the wrong number of parts or fails a
			// parse, and then the whole default is returned rather than a partly read vector.
			string[] tmpParts = PlayerPrefs.GetString(pKey, string.Empty).Split(VECTOR_SEPARATOR);
			float tmpX, tmpY, tmpZ;
			// NumberStyles.Float also accepts exponent forms such as "1E-05", which "R" can write
			// for very small or very large components.
			if (tmpParts.Length == 3
				&& float.TryParse(tmpParts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out tmpX)
				&& float.TryParse(tmpParts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out tmpY)
				&& float.TryParse(tmpParts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out tmpZ))
			{
				return new Vector3(tmpX, tmpY, tmpZ);
			}
			return pDefaultValue;
		}
		#endregion

		#region Keys
		public static bool HasKey(string pKey)
		{
			return PlayerPrefs.HasKey(pKey);
		}

		public static void DeleteKey(string pKey)
		{
			PlayerPrefs.DeleteKey(pKey);
		}

		/// <summary>
		/// Writes pending changes to disk; CPromoManager calls it right after each install or
		/// reward mark so that mark is kept.
		/// </summary>
		public static void Save()
		{
			PlayerPrefs.Save();
		}
		#endregion
	}
}
