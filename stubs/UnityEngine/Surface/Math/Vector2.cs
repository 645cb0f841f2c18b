// Stand-in for UnityEngine.Vector2: a 2D vector with the engine's math and equality rules.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>A 2D vector or point.</summary>
	[Serializable]
	public struct Vector2 : IEquatable<Vector2>
	{
		public const float kEpsilon = 0.00001f;
		public const float kEpsilonNormalSqrt = 1e-15f;

		public float x;
		public float y;

		#region Construction
		public Vector2(float pX, float pY) { this.x = pX; this.y = pY; }

		public float this[int pIndex]
		{
			get
			{
				switch (pIndex)
				{
					case 0: return this.x;
					case 1: return this.y;
					default: throw new IndexOutOfRangeException("Invalid Vector2 index!");
				}
			}
			set
			{
				switch (pIndex)
				{
					case 0: this.x = value; break;
					case 1: this.y = value; break;
					default: throw new IndexOutOfRangeException("Invalid Vector2 index!");
				}
			}
		}

		/// <summary>
		/// Unity also provides Vector2.down and Vector2.left, which this stub lacks.
		/// </summary>
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 one { get { return new Vector2(1f, 1f); } }
		public static Vector2 up { get { return new Vector2(0f, 1f); } }
		public static Vector2 right { get { return new Vector2(1f, 0f); } }
		#endregion

		#region Length and products
		public float magnitude { get { return (float)Math.Sqrt(this.x * this.x + this.y * this.y); } }
		public float sqrMagnitude { get { return this.x * this.x + this.y * this.y; } }

		public Vector2 normalized
		{
			get
			{
				Vector2 tmpResult = this;
				tmpResult.Normalize();
				return tmpResult;
			}
		}

		public void Normalize()
		{
			float tmpMag = this.magnitude;
			this = tmpMag > kEpsilon ? this / tmpMag : zero;
		}

		public static float Distance(Vector2 pA, Vector2 pB) { return (pA - pB).magnitude; }
		public static float Dot(Vector2 pA, Vector2 pB) { return pA.x * pB.x + pA.y * pB.y; }
		public static Vector2 Scale(Vector2 pA, Vector2 pB) { return new Vector2(pA.x * pB.x, pA.y * pB.y); }

		public static Vector2 ClampMagnitude(Vector2 pVector, float pMaxLength)
		{
			return pVector.sqrMagnitude > pMaxLength * pMaxLength ? pVector.normalized * pMaxLength : pVector;
		}

		/// <summary>The unsigned angle in degrees between two vectors (0..180).</summary>
		public static float Angle(Vector2 pFrom, Vector2 pTo)
		{
			float tmpDenominator = (float)Math.Sqrt(pFrom.sqrMagnitude * pTo.sqrMagnitude);
			if (tmpDenominator < kEpsilonNormalSqrt)
				return 0f;
			float tmpDot = Mathf.Clamp(Dot(pFrom, pTo) / tmpDenominator, -1f, 1f);
			return (float)Math.Acos(tmpDot) * Mathf.Rad2Deg;
		}
		#endregion

		#region Operators
		public static Vector2 operator +(Vector2 pA, Vector2 pB) { return new Vector2(pA.x + pB.x, pA.y + pB.y); }
		public static Vector2 operator -(Vector2 pA, Vector2 pB) { return new Vector2(pA.x - pB.x, pA.y - pB.y); }
		/// <summary>
		/// Unlike Unity's Vector2, this stub has no unary minus, no float * Vector2, and no
		/// component-wise Vector2 * Vector2 or Vector2 / Vector2 operator.
		/// </summary>
		public static Vector2 operator *(Vector2 pA, float pD) { return new Vector2(pA.x * pD, pA.y * pD); }
		public static Vector2 operator /(Vector2 pA, float pD) { return new Vector2(pA.x / pD, pA.y / pD); }

		/// <summary>Equal when closer than 1e-5 (the engine's rule).</summary>
		public static bool operator ==(Vector2 pA, Vector2 pB) { return (pA - pB).sqrMagnitude < kEpsilon * kEpsilon; }
		public static bool operator !=(Vector2 pA, Vector2 pB) { return !(pA == pB); }

		public static implicit operator Vector2(Vector3 pV) { return new Vector2(pV.x, pV.y); }
		public static implicit operator Vector3(Vector2 pV) { return new Vector3(pV.x, pV.y, 0f); }

		public bool Equals(Vector2 pOther) { return this.x.Equals(pOther.x) && this.y.Equals(pOther.y); }
		public override bool Equals(object pOther) { return pOther is Vector2 && this.Equals((Vector2)pOther); }
		public override int GetHashCode() { return this.x.GetHashCode() ^ (this.y.GetHashCode() << 2); }

		public override string ToString() { return this.ToString("F1"); }

		public string ToString(string pFormat)
		{
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", this.x.ToString(pFormat, CultureInfo.InvariantCulture), this.y.ToString(pFormat, CultureInfo.InvariantCulture));
		}
		#endregion
	}
}
