// Stand-in for UnityEngine.Vector4: a 4D vector (also used for colours and matrix columns).
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>A 4D vector.</summary>
	[Serializable]
	public struct Vector4 : IEquatable<Vector4>
	{
		public const float kEpsilon = 0.00001f;

		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4(float pX, float pY, float pZ, float pW) { this.x = pX; this.y = pY; this.z = pZ; this.w = pW; }
		public Vector4(float pX, float pY, float pZ) { this.x = pX; this.y = pY; this.z = pZ; this.w = 0f; }
		public Vector4(float pX, float pY) { this.x = pX; this.y = pY; this.z = 0f; this.w = 0f; }

		public float this[int pIndex]
		{
			get
			{
				switch (pIndex)
				{
					case 0: return this.x;
					case 1: return this.y;
					case 2: return this.z;
					case 3: return this.w;
					default: throw new IndexOutOfRangeException("Invalid Vector4 index!");
				}
			}
			set
			{
				switch (pIndex)
				{
					case 0: this.x = value; break;
					case 1: this.y = value; break;
					case 2: this.z = value; break;
					case 3: this.w = value; break;
					default: throw new IndexOutOfRangeException("Invalid Vector4 index!");
				}
			}
		}

		public static Vector4 zero { get { return new Vector4(0f, 0f, 0f, 0f); } }
		public static Vector4 one { get { return new Vector4(1f, 1f, 1f, 1f); } }

		public float sqrMagnitude { get { return Dot(this, this); } }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector4 normalized { get { float tmpMag = this.magnitude; return tmpMag > kEpsilon ? this / tmpMag : zero; } }

		public static float Dot(Vector4 pA, Vector4 pB) { return pA.x * pB.x + pA.y * pB.y + pA.z * pB.z + pA.w * pB.w; }
		public static float Distance(Vector4 pA, Vector4 pB) { return (pA - pB).magnitude; }
		public static Vector4 Lerp(Vector4 pA, Vector4 pB, float pT) { pT = Mathf.Clamp01(pT); return pA + (pB - pA) * pT; }
		public static Vector4 Scale(Vector4 pA, Vector4 pB) { return new Vector4(pA.x * pB.x, pA.y * pB.y, pA.z * pB.z, pA.w * pB.w); }

		public static Vector4 operator +(Vector4 pA, Vector4 pB) { return new Vector4(pA.x + pB.x, pA.y + pB.y, pA.z + pB.z, pA.w + pB.w); }
		public static Vector4 operator -(Vector4 pA, Vector4 pB) { return new Vector4(pA.x - pB.x, pA.y - pB.y, pA.z - pB.z, pA.w - pB.w); }
		public static Vector4 operator -(Vector4 pA) { return new Vector4(-pA.x, -pA.y, -pA.z, -pA.w); }
		public static Vector4 operator *(Vector4 pA, float pD) { return new Vector4(pA.x * pD, pA.y * pD, pA.z * pD, pA.w * pD); }
		public static Vector4 operator *(float pD, Vector4 pA) { return pA * pD; }
		public static Vector4 operator /(Vector4 pA, float pD) { return new Vector4(pA.x / pD, pA.y / pD, pA.z / pD, pA.w / pD); }
		public static bool operator ==(Vector4 pA, Vector4 pB) { return (pA - pB).sqrMagnitude < kEpsilon * kEpsilon; }
		public static bool operator !=(Vector4 pA, Vector4 pB) { return !(pA == pB); }

		public static implicit operator Vector4(Vector3 pV) { return new Vector4(pV.x, pV.y, pV.z, 0f); }
		public static implicit operator Vector3(Vector4 pV) { return new Vector3(pV.x, pV.y, pV.z); }
		public static implicit operator Vector4(Vector2 pV) { return new Vector4(pV.x, pV.y, 0f, 0f); }
		public static implicit operator Vector2(Vector4 pV) { return new Vector2(pV.x, pV.y); }

		public bool Equals(Vector4 pOther) { return this.x.Equals(pOther.x) && this.y.Equals(pOther.y) && this.z.Equals(pOther.z) && this.w.Equals(pOther.w); }
		public override bool Equals(object pOther) { return pOther is Vector4 && this.Equals((Vector4)pOther); }
		public override int GetHashCode() { return this.x.GetHashCode() ^ (this.y.GetHashCode() << 2) ^ (this.z.GetHashCode() >> 2) ^ (this.w.GetHashCode() >> 1); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", this.x, this.y, this.z, this.w);
		}
	}
}
