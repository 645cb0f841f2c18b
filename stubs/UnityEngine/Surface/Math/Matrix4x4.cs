// Stand-in for UnityEngine.Matrix4x4: a column-major 4x4 transform matrix.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>A 4x4 matrix; element mRC is row R, column C.</summary>
	[Serializable]
	public struct Matrix4x4 : IEquatable<Matrix4x4>
	{
		/// <summary>
		/// Unity's Matrix4x4 also offers identity, multiplication, inverse and point transforms;
		/// this stub only stores, indexes, compares and prints the sixteen elements.
		/// </summary>
		public float m00, m10, m20, m30;
		public float m01, m11, m21, m31;
		public float m02, m12, m22, m32;
		public float m03, m13, m23, m33;

		#region Construction
		/// <summary>The element at column-major index pIndex (row + column * 4).</summary>
		public float this[int pIndex]
		{
			get
			{
				switch (pIndex)
				{
					case 0: return this.m00; case 1: return this.m10; case 2: return this.m20; case 3: return this.m30;
					case 4: return this.m01; case 5: return this.m11; case 6: return this.m21; case 7: return this.m31;
					case 8: return this.m02; case 9: return this.m12; case 10: return this.m22; case 11: return this.m32;
					case 12: return this.m03; case 13: return this.m13; case 14: return this.m23; case 15: return this.m33;
					default: throw new IndexOutOfRangeException("Invalid matrix index!");
				}
			}
			set
			{
				switch (pIndex)
				{
					case 0: this.m00 = value; break; case 1: this.m10 = value; break; case 2: this.m20 = value; break; case 3: this.m30 = value; break;
					case 4: this.m01 = value; break; case 5: this.m11 = value; break; case 6: this.m21 = value; break; case 7: this.m31 = value; break;
					case 8: this.m02 = value; break; case 9: this.m12 = value; break; case 10: this.m22 = value; break; case 11: this.m32 = value; break;
					case 12: this.m03 = value; break; case 13: this.m13 = value; break; case 14: this.m23 = value; break; case 15: this.m33 = value; break;
					default: throw new IndexOutOfRangeException("Invalid matrix index!");
				}
			}
		}

		public float this[int pRow, int pColumn]
		{
			get { return this[pRow + pColumn * 4]; }
			set { this[pRow + pColumn * 4] = value; }
		}

		public Vector4 GetColumn(int pIndex) { return new Vector4(this[0, pIndex], this[1, pIndex], this[2, pIndex], this[3, pIndex]); }
		#endregion

		#region Operations
		public bool Equals(Matrix4x4 pOther)
		{
			for (int tmpI = 0; tmpI < 16; tmpI++)
				if (!this[tmpI].Equals(pOther[tmpI]))
					return false;
			return true;
		}

		public override bool Equals(object pOther) { return pOther is Matrix4x4 && this.Equals((Matrix4x4)pOther); }
		public override int GetHashCode() { return this.GetColumn(0).GetHashCode() ^ (this.GetColumn(1).GetHashCode() << 2) ^ (this.GetColumn(2).GetHashCode() >> 2) ^ (this.GetColumn(3).GetHashCode() >> 1); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0:F5}\t{1:F5}\t{2:F5}\t{3:F5}\n{4:F5}\t{5:F5}\t{6:F5}\t{7:F5}\n{8:F5}\t{9:F5}\t{10:F5}\t{11:F5}\n{12:F5}\t{13:F5}\t{14:F5}\t{15:F5}\n",
				this.m00, this.m01, this.m02, this.m03, this.m10, this.m11, this.m12, this.m13, this.m20, this.m21, this.m22, this.m23, this.m30, this.m31, this.m32, this.m33);
		}
		#endregion
	}
}
