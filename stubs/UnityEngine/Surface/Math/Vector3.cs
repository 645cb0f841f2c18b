// Stand-in for UnityEngine.Vector3: a 3D vector with the engine's math and equality rules.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>A 3D vector or point (left-handed: x right, y up, z forward).</summary>
	[Serializable]
	public struct Vector3 : IEquatable<Vector3>
	{
		public const float kEpsilon = 0.00001f;
		public const float kEpsilonNormalSqrt = 1e-15f;

		public float x;
		public float y;
		public float z;

		#region Construction
		public Vector3(float pX, float pY, float pZ) { this.x = pX; this.y = pY; this.z = pZ; }
		public Vector3(float pX, float pY) { this.x = pX; this.y = pY; this.z = 0f; }

		public float this[int pIndex]
		{
			get
			{
				switch (pIndex)
				{
					case 0: return this.x;
					case 1: return this.y;
					case 2: return this.z;
					default: throw new IndexOutOfRangeException("Invalid Vector3 index!");
				}
			}
			set
			{
				switch (pIndex)
				{
					case 0: this.x = value; break;
					case 1: this.y = value; break;
					case 2: this.z = value; break;
					default: throw new IndexOutOfRangeException("Invalid Vector3 index!");
				}
			}
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }
		#endregion

		#region Length
		public float magnitude { get { return (float)Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z); } }
		public float sqrMagnitude { get { return this.x * this.x + this.y * this.y + this.z * this.z; } }
		public Vector3 normalized { get { return Normalize(this); } }

		public void Normalize() { this = Normalize(this); }

		public static Vector3 Normalize(Vector3 pValue)
		{
			float tmpMag = pValue.magnitude;
			return tmpMag > kEpsilon ? pValue / tmpMag : zero;
		}

		public static float Distance(Vector3 pA, Vector3 pB) { return (pA - pB).magnitude; }
		#endregion

		#region Products and projections
		public static float Dot(Vector3 pA, Vector3 pB) { return pA.x * pB.x + pA.y * pB.y + pA.z * pB.z; }

		public static Vector3 Cross(Vector3 pA, Vector3 pB)
		{
			return new Vector3(pA.y * pB.z - pA.z * pB.y, pA.z * pB.x - pA.x * pB.z, pA.x * pB.y - pA.y * pB.x);
		}

		public static Vector3 Scale(Vector3 pA, Vector3 pB) { return new Vector3(pA.x * pB.x, pA.y * pB.y, pA.z * pB.z); }

		public static Vector3 Project(Vector3 pVector, Vector3 pOnNormal)
		{
			float tmpSqr = Dot(pOnNormal, pOnNormal);
			return tmpSqr < Mathf.Epsilon ? zero : pOnNormal * (Dot(pVector, pOnNormal) / tmpSqr);
		}

		public static Vector3 ProjectOnPlane(Vector3 pVector, Vector3 pPlaneNormal) { return pVector - Project(pVector, pPlaneNormal); }

		/// <summary>The unsigned angle in degrees between two vectors (0..180).</summary>
		public static float Angle(Vector3 pFrom, Vector3 pTo)
		{
			float tmpDenominator = (float)Math.Sqrt(pFrom.sqrMagnitude * pTo.sqrMagnitude);
			if (tmpDenominator < kEpsilonNormalSqrt)
				return 0f;
			float tmpDot = Mathf.Clamp(Dot(pFrom, pTo) / tmpDenominator, -1f, 1f);
			return (float)Math.Acos(tmpDot) * Mathf.Rad2Deg;
		}

		/// <summary>The angle in degrees from pFrom to pTo, negative when it turns the other way around pAxis (-180..180).</summary>
		public static float SignedAngle(Vector3 pFrom, Vector3 pTo, Vector3 pAxis)
		{
			float tmpAngle = Angle(pFrom, pTo);
			return Dot(pAxis, Cross(pFrom, pTo)) < 0f ? -tmpAngle : tmpAngle;
		}
		#endregion

		#region Interpolation
		/// <summary>
		/// Unity's Vector3 also provides Lerp, ClampMagnitude and Reflect, which this stub lacks,
		/// so MoveTowards is its only interpolation.
		/// </summary>
		public static Vector3 MoveTowards(Vector3 pCurrent, Vector3 pTarget, float pMaxDistanceDelta)
		{
			Vector3 tmpDelta = pTarget - pCurrent;
			float tmpDistance = tmpDelta.magnitude;
			if (tmpDistance <= pMaxDistanceDelta || tmpDistance == 0f)
				return pTarget;
			return pCurrent + tmpDelta / tmpDistance * pMaxDistanceDelta;
		}
		#endregion

		#region Operators
		public static Vector3 operator +(Vector3 pA, Vector3 pB) { return new Vector3(pA.x + pB.x, pA.y + pB.y, pA.z + pB.z); }
		public static Vector3 operator -(Vector3 pA, Vector3 pB) { return new Vector3(pA.x - pB.x, pA.y - pB.y, pA.z - pB.z); }
		public static Vector3 operator -(Vector3 pA) { return new Vector3(-pA.x, -pA.y, -pA.z); }
		public static Vector3 operator *(Vector3 pA, float pD) { return new Vector3(pA.x * pD, pA.y * pD, pA.z * pD); }
		public static Vector3 operator *(float pD, Vector3 pA) { return new Vector3(pA.x * pD, pA.y * pD, pA.z * pD); }
		public static Vector3 operator /(Vector3 pA, float pD) { return new Vector3(pA.x / pD, pA.y / pD, pA.z / pD); }

		/// <summary>Equal when closer than 1e-5 (the engine's rule).</summary>
		public static bool operator ==(Vector3 pA, Vector3 pB) { return (pA - pB).sqrMagnitude < kEpsilon * kEpsilon; }
		public static bool operator !=(Vector3 pA, Vector3 pB) { return !(pA == pB); }

		public bool Equals(Vector3 pOther) { return this.x.Equals(pOther.x) && this.y.Equals(pOther.y) && this.z.Equals(pOther.z); }
		public override bool Equals(object pOther) { return pOther is Vector3 && this.Equals((Vector3)pOther); }
		public override int GetHashCode() { return this.x.GetHashCode() ^ (this.y.GetHashCode() << 2) ^ (this.z.GetHashCode() >> 2); }

		public override string ToString() { return this.ToString("F1"); }

		public string ToString(string pFormat)
		{
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", this.x.ToString(pFormat, CultureInfo.InvariantCulture), this.y.ToString(pFormat, CultureInfo.InvariantCulture), this.z.ToString(pFormat, CultureInfo.InvariantCulture));
		}
		#endregion
	}
}
