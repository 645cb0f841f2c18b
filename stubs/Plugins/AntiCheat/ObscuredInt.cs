// Stand-in for CodeStage Anti-Cheat Toolkit: ObscuredInt, an int that the real plug-in keeps encrypted in memory.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>
	/// An int that converts both ways with int. The stand-in keeps the plain value; serialized
	/// data (JsonUtility) reads and writes it as a plain number.
	/// </summary>
	[Serializable]
	public struct ObscuredInt : IEquatable<ObscuredInt>
	{
		#region Fields

		[SerializeField]
		private int plainValue;

		#endregion

		#region Constructors

		private ObscuredInt(int pValue)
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
			return this.plainValue.ToString();
		}

		public bool Equals(ObscuredInt pOther)
		{
			return this.plainValue == pOther.plainValue;
		}

		public override bool Equals(object pObject)
		{
			if (pObject is ObscuredInt)
			{
				return this.Equals((ObscuredInt)pObject);
			}

			if (pObject is int)
			{
				return this.plainValue == (int)pObject;
			}

			return false;
		}

		public override int GetHashCode()
		{
			return this.plainValue.GetHashCode();
		}

		#endregion

		#region Operators

		public static implicit operator ObscuredInt(int pValue)
		{
			return new ObscuredInt(pValue);
		}

		public static implicit operator int(ObscuredInt pValue)
		{
			return pValue.plainValue;
		}

		public static ObscuredInt operator ++(ObscuredInt pValue)
		{
			return new ObscuredInt(pValue.plainValue + 1);
		}

		public static ObscuredInt operator --(ObscuredInt pValue)
		{
			return new ObscuredInt(pValue.plainValue - 1);
		}

		public static bool operator ==(ObscuredInt pLeft, ObscuredInt pRight)
		{
			return pLeft.plainValue == pRight.plainValue;
		}

		public static bool operator !=(ObscuredInt pLeft, ObscuredInt pRight)
		{
			return pLeft.plainValue != pRight.plainValue;
		}

		#endregion
	}
}
