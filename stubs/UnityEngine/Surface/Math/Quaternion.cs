// Stand-in for UnityEngine.Quaternion: rotations with the engine's Z-X-Y Euler order and 0..360 eulerAngles.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>A unit quaternion (x, y, z, w) that represents a rotation.</summary>
	[Serializable]
	public struct Quaternion : IEquatable<Quaternion>
	{
		public const float kEpsilon = 0.000001f;

		public float x;
		public float y;
		public float z;
		public float w;

		#region Construction
		public Quaternion(float pX, float pY, float pZ, float pW) { this.x = pX; this.y = pY; this.z = pZ; this.w = pW; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion AngleAxis(float pAngle, Vector3 pAxis)
		{
			Vector3 tmpAxis = pAxis.normalized;
			if (tmpAxis.sqrMagnitude < kEpsilon)
				return identity;
			double tmpHalf = pAngle * Mathf.Deg2Rad * 0.5;
			float tmpSin = (float)Math.Sin(tmpHalf);
			return new Quaternion(tmpAxis.x * tmpSin, tmpAxis.y * tmpSin, tmpAxis.z * tmpSin, (float)Math.Cos(tmpHalf));
		}

		/// <summary>Rotates pZ degrees around z, then pX around x, then pY around y.</summary>
		public static Quaternion Euler(float pX, float pY, float pZ)
		{
			return AngleAxis(pY, Vector3.up) * AngleAxis(pX, Vector3.right) * AngleAxis(pZ, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 pEuler) { return Euler(pEuler.x, pEuler.y, pEuler.z); }

		public Vector3 eulerAngles
		{
			get { return ToEuler(this); }
			set { this = Euler(value); }
		}

		public static Quaternion Normalize(Quaternion pQ)
		{
			float tmpMag = (float)Math.Sqrt(Dot(pQ, pQ));
			if (tmpMag < Mathf.Epsilon)
				return identity;
			return new Quaternion(pQ.x / tmpMag, pQ.y / tmpMag, pQ.z / tmpMag, pQ.w / tmpMag);
		}
		#endregion

		#region Look and from-to rotations
		public static Quaternion LookRotation(Vector3 pForward) { return LookRotation(pForward, Vector3.up); }

		/// <summary>The rotation whose forward is pForward and whose up is as close to pUpwards as it can be.</summary>
		public static Quaternion LookRotation(Vector3 pForward, Vector3 pUpwards)
		{
			Vector3 tmpForward = pForward.normalized;
			// For a zero forward vector Unity also logs "Look rotation viewing vector is zero"
			// before returning identity; this stub returns identity without any log.
			if (tmpForward.sqrMagnitude < kEpsilon)
				return identity;
			Vector3 tmpRight = Vector3.Cross(pUpwards, tmpForward);
			if (tmpRight.sqrMagnitude < kEpsilon)
				return FromToRotation(Vector3.forward, tmpForward);
			tmpRight.Normalize();
			Vector3 tmpUp = Vector3.Cross(tmpForward, tmpRight);
			return FromBasis(tmpRight, tmpUp, tmpForward);
		}

		public static Quaternion FromToRotation(Vector3 pFrom, Vector3 pTo)
		{
			Vector3 tmpFrom = pFrom.normalized;
			Vector3 tmpTo = pTo.normalized;
			float tmpDot = Vector3.Dot(tmpFrom, tmpTo);
			if (tmpDot >= 1f - kEpsilon)
				return identity;
			if (tmpDot <= -1f + kEpsilon)
			{
				Vector3 tmpAxis = Vector3.Cross(Vector3.right, tmpFrom);
				if (tmpAxis.sqrMagnitude < kEpsilon)
					tmpAxis = Vector3.Cross(Vector3.up, tmpFrom);
				return AngleAxis(180f, tmpAxis);
			}
			return AngleAxis(Vector3.Angle(tmpFrom, tmpTo), Vector3.Cross(tmpFrom, tmpTo));
		}

		/// <summary>The rotation whose rotated x, y and z axes are the given orthonormal vectors.</summary>
		internal static Quaternion FromBasis(Vector3 pRight, Vector3 pUp, Vector3 pForward)
		{
			float tmpM00 = pRight.x, tmpM01 = pUp.x, tmpM02 = pForward.x;
			float tmpM10 = pRight.y, tmpM11 = pUp.y, tmpM12 = pForward.y;
			float tmpM20 = pRight.z, tmpM21 = pUp.z, tmpM22 = pForward.z;
			float tmpTrace = tmpM00 + tmpM11 + tmpM22;
			Quaternion tmpQ;
			if (tmpTrace > 0f)
			{
				float tmpS = (float)Math.Sqrt(tmpTrace + 1f) * 2f;
				tmpQ = new Quaternion((tmpM21 - tmpM12) / tmpS, (tmpM02 - tmpM20) / tmpS, (tmpM10 - tmpM01) / tmpS, 0.25f * tmpS);
			}
			else if (tmpM00 > tmpM11 && tmpM00 > tmpM22)
			{
				float tmpS = (float)Math.Sqrt(1f + tmpM00 - tmpM11 - tmpM22) * 2f;
				tmpQ = new Quaternion(0.25f * tmpS, (tmpM01 + tmpM10) / tmpS, (tmpM02 + tmpM20) / tmpS, (tmpM21 - tmpM12) / tmpS);
			}
			else if (tmpM11 > tmpM22)
			{
				float tmpS = (float)Math.Sqrt(1f + tmpM11 - tmpM00 - tmpM22) * 2f;
				tmpQ = new Quaternion((tmpM01 + tmpM10) / tmpS, 0.25f * tmpS, (tmpM12 + tmpM21) / tmpS, (tmpM02 - tmpM20) / tmpS);
			}
			else
			{
				float tmpS = (float)Math.Sqrt(1f + tmpM22 - tmpM00 - tmpM11) * 2f;
				tmpQ = new Quaternion((tmpM02 + tmpM20) / tmpS, (tmpM12 + tmpM21) / tmpS, 0.25f * tmpS, (tmpM10 - tmpM01) / tmpS);
			}
			return Normalize(tmpQ);
		}

		/// <summary>Euler angles in degrees (each 0..360) for the Z-X-Y order.</summary>
		private static Vector3 ToEuler(Quaternion pQ)
		{
			Quaternion tmpQ = Normalize(pQ);
			float tmpX = tmpQ.x, tmpY = tmpQ.y, tmpZ = tmpQ.z, tmpW = tmpQ.w;
			// Rotation matrix entries needed for R = Ry * Rx * Rz.
			float tmpM12 = 2f * (tmpY * tmpZ - tmpW * tmpX);
			float tmpM02 = 2f * (tmpX * tmpZ + tmpW * tmpY);
			float tmpM22 = 1f - 2f * (tmpX * tmpX + tmpY * tmpY);
			float tmpM10 = 2f * (tmpX * tmpY + tmpW * tmpZ);
			float tmpM11 = 1f - 2f * (tmpX * tmpX + tmpZ * tmpZ);
			float tmpM20 = 2f * (tmpX * tmpZ - tmpW * tmpY);
			float tmpM00 = 1f - 2f * (tmpY * tmpY + tmpZ * tmpZ);
			double tmpAngleX, tmpAngleY, tmpAngleZ;
			if (tmpM12 < 0.999999f && tmpM12 > -0.999999f)
			{
				tmpAngleX = Math.Asin(-tmpM12);
				tmpAngleY = Math.Atan2(tmpM02, tmpM22);
				tmpAngleZ = Math.Atan2(tmpM10, tmpM11);
			}
			else
			{
				tmpAngleX = tmpM12 <= -0.999999f ? Math.PI * 0.5 : -Math.PI * 0.5;
				tmpAngleY = Math.Atan2(-tmpM20, tmpM00);
				tmpAngleZ = 0.0;
			}
			return new Vector3(MakePositive((float)(tmpAngleX * Mathf.Rad2Deg)), MakePositive((float)(tmpAngleY * Mathf.Rad2Deg)), MakePositive((float)(tmpAngleZ * Mathf.Rad2Deg)));
		}

		private static float MakePositive(float pAngle)
		{
			float tmpAngle = pAngle % 360f;
			if (tmpAngle < 0f)
				tmpAngle += 360f;
			if (tmpAngle >= 360f - 0.0001f)
				tmpAngle = 0f;
			return tmpAngle + 0f;
		}
		#endregion

		#region Interpolation and comparison
		public static float Dot(Quaternion pA, Quaternion pB) { return pA.x * pB.x + pA.y * pB.y + pA.z * pB.z + pA.w * pB.w; }

		/// <summary>The angle in degrees between two rotations.</summary>
		public static float Angle(Quaternion pA, Quaternion pB)
		{
			float tmpDot = Math.Min(Math.Abs(Dot(pA, pB)), 1f);
			return tmpDot > 1f - kEpsilon ? 0f : (float)Math.Acos(tmpDot) * 2f * Mathf.Rad2Deg;
		}

		public static Quaternion Inverse(Quaternion pQ)
		{
			float tmpNorm = Dot(pQ, pQ);
			if (tmpNorm < Mathf.Epsilon)
				return identity;
			return new Quaternion(-pQ.x / tmpNorm, -pQ.y / tmpNorm, -pQ.z / tmpNorm, pQ.w / tmpNorm);
		}

		/// <summary>
		/// Only the unclamped forms exist here; Unity also offers Lerp and Slerp, which clamp pT to
		/// 0..1 first.
		/// </summary>
		public static Quaternion LerpUnclamped(Quaternion pA, Quaternion pB, float pT)
		{
			if (Dot(pA, pB) < 0f)
				pB = new Quaternion(-pB.x, -pB.y, -pB.z, -pB.w);
			return Normalize(new Quaternion(pA.x + (pB.x - pA.x) * pT, pA.y + (pB.y - pA.y) * pT, pA.z + (pB.z - pA.z) * pT, pA.w + (pB.w - pA.w) * pT));
		}

		public static Quaternion SlerpUnclamped(Quaternion pA, Quaternion pB, float pT)
		{
			float tmpDot = Dot(pA, pB);
			if (tmpDot < 0f)
			{
				pB = new Quaternion(-pB.x, -pB.y, -pB.z, -pB.w);
				tmpDot = -tmpDot;
			}
			if (tmpDot > 0.9995f)
				return LerpUnclamped(pA, pB, pT);
			double tmpTheta = Math.Acos(Math.Min(tmpDot, 1f));
			double tmpSin = Math.Sin(tmpTheta);
			float tmpWa = (float)(Math.Sin((1 - pT) * tmpTheta) / tmpSin);
			float tmpWb = (float)(Math.Sin(pT * tmpTheta) / tmpSin);
			return Normalize(new Quaternion(pA.x * tmpWa + pB.x * tmpWb, pA.y * tmpWa + pB.y * tmpWb, pA.z * tmpWa + pB.z * tmpWb, pA.w * tmpWa + pB.w * tmpWb));
		}

		public static Quaternion RotateTowards(Quaternion pFrom, Quaternion pTo, float pMaxDegreesDelta)
		{
			float tmpAngle = Angle(pFrom, pTo);
			if (tmpAngle == 0f)
				return pTo;
			return SlerpUnclamped(pFrom, pTo, Math.Min(1f, pMaxDegreesDelta / tmpAngle));
		}
		#endregion

		#region Operators
		public static Quaternion operator *(Quaternion pL, Quaternion pR)
		{
			return new Quaternion(
				pL.w * pR.x + pL.x * pR.w + pL.y * pR.z - pL.z * pR.y,
				pL.w * pR.y + pL.y * pR.w + pL.z * pR.x - pL.x * pR.z,
				pL.w * pR.z + pL.z * pR.w + pL.x * pR.y - pL.y * pR.x,
				pL.w * pR.w - pL.x * pR.x - pL.y * pR.y - pL.z * pR.z);
		}

		public static Vector3 operator *(Quaternion pRotation, Vector3 pPoint)
		{
			float tmpX = pRotation.x * 2f, tmpY = pRotation.y * 2f, tmpZ = pRotation.z * 2f;
			float tmpXX = pRotation.x * tmpX, tmpYY = pRotation.y * tmpY, tmpZZ = pRotation.z * tmpZ;
			float tmpXY = pRotation.x * tmpY, tmpXZ = pRotation.x * tmpZ, tmpYZ = pRotation.y * tmpZ;
			float tmpWX = pRotation.w * tmpX, tmpWY = pRotation.w * tmpY, tmpWZ = pRotation.w * tmpZ;
			return new Vector3(
				(1f - (tmpYY + tmpZZ)) * pPoint.x + (tmpXY - tmpWZ) * pPoint.y + (tmpXZ + tmpWY) * pPoint.z,
				(tmpXY + tmpWZ) * pPoint.x + (1f - (tmpXX + tmpZZ)) * pPoint.y + (tmpYZ - tmpWX) * pPoint.z,
				(tmpXZ - tmpWY) * pPoint.x + (tmpYZ + tmpWX) * pPoint.y + (1f - (tmpXX + tmpYY)) * pPoint.z);
		}

		/// <summary>
		/// Unity also defines == and != on Quaternion, which treat two rotations as equal when
		/// their dot product is above 1 - kEpsilon; this stub has neither operator, so only this
		/// exact, field-by-field Equals is available.
		/// </summary>
		public bool Equals(Quaternion pOther) { return this.x.Equals(pOther.x) && this.y.Equals(pOther.y) && this.z.Equals(pOther.z) && this.w.Equals(pOther.w); }
		public override bool Equals(object pOther) { return pOther is Quaternion && this.Equals((Quaternion)pOther); }
		public override int GetHashCode() { return this.x.GetHashCode() ^ (this.y.GetHashCode() << 2) ^ (this.z.GetHashCode() >> 2) ^ (this.w.GetHashCode() >> 1); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", this.x, this.y, this.z, this.w);
		}
		#endregion
	}
}
