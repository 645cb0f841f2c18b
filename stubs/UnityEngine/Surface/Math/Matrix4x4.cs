// Stand-in for UnityEngine.Matrix4x4: a column-major 4x4 transform matrix.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>A 4x4 matrix; element mRC is row R, column C.</summary>
	[Serializable]
	public struct Matrix4x4 : IEquatable<Matrix4x4>
	{
		public float m00, m10, m20, m30;
		public float m01, m11, m21, m31;
		public float m02, m12, m22, m32;
		public float m03, m13, m23, m33;

		#region Construction
		public Matrix4x4(Vector4 pColumn0, Vector4 pColumn1, Vector4 pColumn2, Vector4 pColumn3)
		{
			this.m00 = pColumn0.x; this.m10 = pColumn0.y; this.m20 = pColumn0.z; this.m30 = pColumn0.w;
			this.m01 = pColumn1.x; this.m11 = pColumn1.y; this.m21 = pColumn1.z; this.m31 = pColumn1.w;
			this.m02 = pColumn2.x; this.m12 = pColumn2.y; this.m22 = pColumn2.z; this.m32 = pColumn2.w;
			this.m03 = pColumn3.x; this.m13 = pColumn3.y; this.m23 = pColumn3.z; this.m33 = pColumn3.w;
		}

		public static Matrix4x4 zero { get { return new Matrix4x4(); } }
		public static Matrix4x4 identity { get { return new Matrix4x4(new Vector4(1f, 0f, 0f, 0f), new Vector4(0f, 1f, 0f, 0f), new Vector4(0f, 0f, 1f, 0f), new Vector4(0f, 0f, 0f, 1f)); } }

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
		public Vector4 GetRow(int pIndex) { return new Vector4(this[pIndex, 0], this[pIndex, 1], this[pIndex, 2], this[pIndex, 3]); }

		public void SetColumn(int pIndex, Vector4 pColumn)
		{
			this[0, pIndex] = pColumn.x; this[1, pIndex] = pColumn.y; this[2, pIndex] = pColumn.z; this[3, pIndex] = pColumn.w;
		}

		public void SetRow(int pIndex, Vector4 pRow)
		{
			this[pIndex, 0] = pRow.x; this[pIndex, 1] = pRow.y; this[pIndex, 2] = pRow.z; this[pIndex, 3] = pRow.w;
		}

		public static Matrix4x4 Translate(Vector3 pVector)
		{
			Matrix4x4 tmpM = identity;
			tmpM.m03 = pVector.x; tmpM.m13 = pVector.y; tmpM.m23 = pVector.z;
			return tmpM;
		}

		public static Matrix4x4 Scale(Vector3 pVector)
		{
			Matrix4x4 tmpM = identity;
			tmpM.m00 = pVector.x; tmpM.m11 = pVector.y; tmpM.m22 = pVector.z;
			return tmpM;
		}

		public static Matrix4x4 Rotate(Quaternion pQ)
		{
			Matrix4x4 tmpM = identity;
			Vector3 tmpRight = pQ * Vector3.right;
			Vector3 tmpUp = pQ * Vector3.up;
			Vector3 tmpForward = pQ * Vector3.forward;
			tmpM.SetColumn(0, new Vector4(tmpRight.x, tmpRight.y, tmpRight.z, 0f));
			tmpM.SetColumn(1, new Vector4(tmpUp.x, tmpUp.y, tmpUp.z, 0f));
			tmpM.SetColumn(2, new Vector4(tmpForward.x, tmpForward.y, tmpForward.z, 0f));
			return tmpM;
		}

		/// <summary>Translation * rotation * scale.</summary>
		public static Matrix4x4 TRS(Vector3 pPosition, Quaternion pRotation, Vector3 pScale)
		{
			return Translate(pPosition) * Rotate(pRotation) * Scale(pScale);
		}

		public void SetTRS(Vector3 pPosition, Quaternion pRotation, Vector3 pScale) { this = TRS(pPosition, pRotation, pScale); }

		/// <summary>A perspective projection (OpenGL convention, as the engine uses).</summary>
		public static Matrix4x4 Perspective(float pFov, float pAspect, float pZNear, float pZFar)
		{
			float tmpF = 1f / (float)Math.Tan(pFov * Mathf.Deg2Rad * 0.5f);
			Matrix4x4 tmpM = zero;
			tmpM.m00 = tmpF / pAspect;
			tmpM.m11 = tmpF;
			tmpM.m22 = (pZFar + pZNear) / (pZNear - pZFar);
			tmpM.m23 = 2f * pZFar * pZNear / (pZNear - pZFar);
			tmpM.m32 = -1f;
			return tmpM;
		}
		#endregion

		#region Operations
		public Matrix4x4 transpose
		{
			get
			{
				Matrix4x4 tmpM = zero;
				for (int tmpR = 0; tmpR < 4; tmpR++)
					for (int tmpC = 0; tmpC < 4; tmpC++)
						tmpM[tmpR, tmpC] = this[tmpC, tmpR];
				return tmpM;
			}
		}

		public Matrix4x4 inverse { get { return Inverse(this); } }

		public bool isIdentity { get { return this == identity; } }

		public Vector3 lossyScale { get { return new Vector3(((Vector3)this.GetColumn(0)).magnitude, ((Vector3)this.GetColumn(1)).magnitude, ((Vector3)this.GetColumn(2)).magnitude); } }

		public float determinant
		{
			get
			{
				float[] tmpA = this.ToArray();
				float[] tmpInv = new float[16];
				return Cofactors(tmpA, tmpInv);
			}
		}

		/// <summary>The inverse (zero when the matrix is singular).</summary>
		public static Matrix4x4 Inverse(Matrix4x4 pM)
		{
			float[] tmpA = pM.ToArray();
			float[] tmpInv = new float[16];
			float tmpDet = Cofactors(tmpA, tmpInv);
			if (Math.Abs(tmpDet) < 1e-12f)
				return zero;
			Matrix4x4 tmpResult = zero;
			for (int tmpI = 0; tmpI < 16; tmpI++)
				tmpResult[tmpI] = tmpInv[tmpI] / tmpDet;
			return tmpResult;
		}

		private float[] ToArray()
		{
			float[] tmpA = new float[16];
			for (int tmpI = 0; tmpI < 16; tmpI++)
				tmpA[tmpI] = this[tmpI];
			return tmpA;
		}

		/// <summary>Fills pInv with the adjugate of the column-major pM and returns the determinant.</summary>
		private static float Cofactors(float[] pM, float[] pInv)
		{
			pInv[0] = pM[5] * pM[10] * pM[15] - pM[5] * pM[11] * pM[14] - pM[9] * pM[6] * pM[15] + pM[9] * pM[7] * pM[14] + pM[13] * pM[6] * pM[11] - pM[13] * pM[7] * pM[10];
			pInv[4] = -pM[4] * pM[10] * pM[15] + pM[4] * pM[11] * pM[14] + pM[8] * pM[6] * pM[15] - pM[8] * pM[7] * pM[14] - pM[12] * pM[6] * pM[11] + pM[12] * pM[7] * pM[10];
			pInv[8] = pM[4] * pM[9] * pM[15] - pM[4] * pM[11] * pM[13] - pM[8] * pM[5] * pM[15] + pM[8] * pM[7] * pM[13] + pM[12] * pM[5] * pM[11] - pM[12] * pM[7] * pM[9];
			pInv[12] = -pM[4] * pM[9] * pM[14] + pM[4] * pM[10] * pM[13] + pM[8] * pM[5] * pM[14] - pM[8] * pM[6] * pM[13] - pM[12] * pM[5] * pM[10] + pM[12] * pM[6] * pM[9];
			pInv[1] = -pM[1] * pM[10] * pM[15] + pM[1] * pM[11] * pM[14] + pM[9] * pM[2] * pM[15] - pM[9] * pM[3] * pM[14] - pM[13] * pM[2] * pM[11] + pM[13] * pM[3] * pM[10];
			pInv[5] = pM[0] * pM[10] * pM[15] - pM[0] * pM[11] * pM[14] - pM[8] * pM[2] * pM[15] + pM[8] * pM[3] * pM[14] + pM[12] * pM[2] * pM[11] - pM[12] * pM[3] * pM[10];
			pInv[9] = -pM[0] * pM[9] * pM[15] + pM[0] * pM[11] * pM[13] + pM[8] * pM[1] * pM[15] - pM[8] * pM[3] * pM[13] - pM[12] * pM[1] * pM[11] + pM[12] * pM[3] * pM[9];
			pInv[13] = pM[0] * pM[9] * pM[14] - pM[0] * pM[10] * pM[13] - pM[8] * pM[1] * pM[14] + pM[8] * pM[2] * pM[13] + pM[12] * pM[1] * pM[10] - pM[12] * pM[2] * pM[9];
			pInv[2] = pM[1] * pM[6] * pM[15] - pM[1] * pM[7] * pM[14] - pM[5] * pM[2] * pM[15] + pM[5] * pM[3] * pM[14] + pM[13] * pM[2] * pM[7] - pM[13] * pM[3] * pM[6];
			pInv[6] = -pM[0] * pM[6] * pM[15] + pM[0] * pM[7] * pM[14] + pM[4] * pM[2] * pM[15] - pM[4] * pM[3] * pM[14] - pM[12] * pM[2] * pM[7] + pM[12] * pM[3] * pM[6];
			pInv[10] = pM[0] * pM[5] * pM[15] - pM[0] * pM[7] * pM[13] - pM[4] * pM[1] * pM[15] + pM[4] * pM[3] * pM[13] + pM[12] * pM[1] * pM[7] - pM[12] * pM[3] * pM[5];
			pInv[14] = -pM[0] * pM[5] * pM[14] + pM[0] * pM[6] * pM[13] + pM[4] * pM[1] * pM[14] - pM[4] * pM[2] * pM[13] - pM[12] * pM[1] * pM[6] + pM[12] * pM[2] * pM[5];
			pInv[3] = -pM[1] * pM[6] * pM[11] + pM[1] * pM[7] * pM[10] + pM[5] * pM[2] * pM[11] - pM[5] * pM[3] * pM[10] - pM[9] * pM[2] * pM[7] + pM[9] * pM[3] * pM[6];
			pInv[7] = pM[0] * pM[6] * pM[11] - pM[0] * pM[7] * pM[10] - pM[4] * pM[2] * pM[11] + pM[4] * pM[3] * pM[10] + pM[8] * pM[2] * pM[7] - pM[8] * pM[3] * pM[6];
			pInv[11] = -pM[0] * pM[5] * pM[11] + pM[0] * pM[7] * pM[9] + pM[4] * pM[1] * pM[11] - pM[4] * pM[3] * pM[9] - pM[8] * pM[1] * pM[7] + pM[8] * pM[3] * pM[5];
			pInv[15] = pM[0] * pM[5] * pM[10] - pM[0] * pM[6] * pM[9] - pM[4] * pM[1] * pM[10] + pM[4] * pM[2] * pM[9] + pM[8] * pM[1] * pM[6] - pM[8] * pM[2] * pM[5];
			return pM[0] * pInv[0] + pM[1] * pInv[4] + pM[2] * pInv[8] + pM[3] * pInv[12];
		}

		public Vector3 MultiplyPoint(Vector3 pPoint)
		{
			Vector3 tmpR = this.MultiplyPoint3x4(pPoint);
			float tmpW = this.m30 * pPoint.x + this.m31 * pPoint.y + this.m32 * pPoint.z + this.m33;
			return tmpW == 0f ? tmpR : tmpR / tmpW;
		}

		public Vector3 MultiplyPoint3x4(Vector3 pPoint)
		{
			return new Vector3(
				this.m00 * pPoint.x + this.m01 * pPoint.y + this.m02 * pPoint.z + this.m03,
				this.m10 * pPoint.x + this.m11 * pPoint.y + this.m12 * pPoint.z + this.m13,
				this.m20 * pPoint.x + this.m21 * pPoint.y + this.m22 * pPoint.z + this.m23);
		}

		public Vector3 MultiplyVector(Vector3 pVector)
		{
			return new Vector3(
				this.m00 * pVector.x + this.m01 * pVector.y + this.m02 * pVector.z,
				this.m10 * pVector.x + this.m11 * pVector.y + this.m12 * pVector.z,
				this.m20 * pVector.x + this.m21 * pVector.y + this.m22 * pVector.z);
		}

		public static Matrix4x4 operator *(Matrix4x4 pA, Matrix4x4 pB)
		{
			Matrix4x4 tmpM = zero;
			for (int tmpR = 0; tmpR < 4; tmpR++)
				for (int tmpC = 0; tmpC < 4; tmpC++)
					tmpM[tmpR, tmpC] = pA[tmpR, 0] * pB[0, tmpC] + pA[tmpR, 1] * pB[1, tmpC] + pA[tmpR, 2] * pB[2, tmpC] + pA[tmpR, 3] * pB[3, tmpC];
			return tmpM;
		}

		public static Vector4 operator *(Matrix4x4 pM, Vector4 pV)
		{
			return new Vector4(Vector4.Dot(pM.GetRow(0), pV), Vector4.Dot(pM.GetRow(1), pV), Vector4.Dot(pM.GetRow(2), pV), Vector4.Dot(pM.GetRow(3), pV));
		}

		public static bool operator ==(Matrix4x4 pA, Matrix4x4 pB) { return pA.Equals(pB); }
		public static bool operator !=(Matrix4x4 pA, Matrix4x4 pB) { return !pA.Equals(pB); }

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
