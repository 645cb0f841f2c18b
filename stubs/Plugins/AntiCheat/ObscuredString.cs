// Stand-in for CodeStage Anti-Cheat Toolkit: ObscuredString, a string that the real plug-in keeps encrypted in memory.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>
	/// A string that converts both ways with string (null stays null). The stand-in keeps the plain
	/// text; serialized data (JsonUtility) reads and writes it as a plain string.
	/// </summary>
	[Serializable]
	public sealed class ObscuredString : IEquatable<ObscuredString>
	{
		#region Fields

		[SerializeField]
		private string plainValue;

		#endregion

		#region Constructors

		private ObscuredString(string pValue)
		{
			this.plainValue = pValue;
		}

		#endregion

		#region Public methods

		public override string ToString()
		{
			return this.plainValue;
		}

		public bool Equals(ObscuredString pOther)
		{
			return !ReferenceEquals(pOther, null) && string.Equals(this.plainValue, pOther.plainValue, StringComparison.Ordinal);
		}

		public override bool Equals(object pObject)
		{
			if (pObject is ObscuredString)
			{
				return this.Equals((ObscuredString)pObject);
			}

			if (pObject is string)
			{
				return string.Equals(this.plainValue, (string)pObject, StringComparison.Ordinal);
			}

			return false;
		}

		public override int GetHashCode()
		{
			return this.plainValue == null ? 0 : this.plainValue.GetHashCode();
		}

		#endregion

		#region Operators

		public static implicit operator ObscuredString(string pValue)
		{
			return pValue == null ? null : new ObscuredString(pValue);
		}

		public static implicit operator string(ObscuredString pValue)
		{
			return ReferenceEquals(pValue, null) ? null : pValue.plainValue;
		}

		#endregion
	}
}
