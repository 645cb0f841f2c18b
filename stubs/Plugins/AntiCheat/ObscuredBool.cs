// Stand-in for CodeStage Anti-Cheat Toolkit: ObscuredBool, a bool that the real plug-in keeps encrypted in memory.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>
	/// A bool that converts both ways with bool. The stand-in keeps the plain value; serialized
	/// data (JsonUtility) reads and writes it as a plain bool.
	/// </summary>
	[Serializable]
	public struct ObscuredBool : IEquatable<ObscuredBool>
	{
		#region Fields

		[SerializeField]
		private bool plainValue;

		#endregion

		#region Constructors

		private ObscuredBool(bool pValue)
		{
			this.plainValue = pValue;
		}

		#endregion

		#region Public methods

		public override string ToString()
		{
			return this.plainValue.ToString();
		}

		public bool Equals(ObscuredBool pOther)
		{
			return this.plainValue == pOther.plainValue;
		}

		public override bool Equals(object pObject)
		{
			if (pObject is ObscuredBool)
			{
				return this.Equals((ObscuredBool)pObject);
			}

			if (pObject is bool)
			{
				return this.plainValue == (bool)pObject;
			}

			return false;
		}

		public override int GetHashCode()
		{
			return this.plainValue.GetHashCode();
		}

		#endregion

		#region Operators

		public static implicit operator ObscuredBool(bool pValue)
		{
			return new ObscuredBool(pValue);
		}

		public static implicit operator bool(ObscuredBool pValue)
		{
			return pValue.plainValue;
		}

		#endregion
	}
}
