// Stand-in for CodeStage Anti-Cheat Toolkit: ObscuredFloat, a float that the real plug-in keeps encrypted in memory.
using System;
using System.Globalization;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>
	/// A float that converts both ways with float. The stand-in keeps the plain value; serialized
	/// data (JsonUtility) reads and writes it as a plain number.
	/// </summary>
	[Serializable]
	public struct ObscuredFloat : IEquatable<ObscuredFloat>
	{
		#region Fields

		[SerializeField]
		private float plainValue;

		#endregion

		#region Constructors

		private ObscuredFloat(float pValue)
		{
			this.plainValue = pValue;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// The real plug-in re-encrypts the value with a new key; the value itself never changes.
		/// The stand-in holds the plain value, so there is nothing to re-encrypt.
		/// </summary>
		public void RandomizeCryptoKey()
		{
		}

		public override string ToString()
		{
			return this.plainValue.ToString(CultureInfo.CurrentCulture);
		}

		public bool Equals(ObscuredFloat pOther)
		{
			return this.plainValue.Equals(pOther.plainValue);
		}

		public override bool Equals(object pObject)
		{
			if (pObject is ObscuredFloat)
			{
				return this.Equals((ObscuredFloat)pObject);
			}

			if (pObject is float)
			{
				return this.plainValue.Equals((float)pObject);
			}

			return false;
		}

		public override int GetHashCode()
		{
			return this.plainValue.GetHashCode();
		}

		#endregion

		#region Operators

		public static implicit operator ObscuredFloat(float pValue)
		{
			return new ObscuredFloat(pValue);
		}

		public static implicit operator float(ObscuredFloat pValue)
		{
			return pValue.plainValue;
		}

		#endregion
	}
}
