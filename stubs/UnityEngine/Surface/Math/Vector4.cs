// Stand-in for UnityEngine.Vector4: a 4D vector (also used for colours and matrix columns).
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>A 4D vector.</summary>
	[Serializable]
	public struct Vector4 : IEquatable<Vector4>
	{
		/// <summary>
		/// Unlike Unity's Vector4, this stub has no arithmetic operators, no == and no conversions
		/// to or from Vector2 or Vector3.
		/// </summary>
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4(float pX, float pY, float pZ, float pW) { this.x = pX; this.y = pY; this.z = pZ; this.w = pW; }

		public static Vector4 zero { get { return new Vector4(0f, 0f, 0f, 0f); } }

		public float sqrMagnitude { get { return Dot(this, this); } }

		public static float Dot(Vector4 pA, Vector4 pB) { return pA.x * pB.x + pA.y * pB.y + pA.z * pB.z + pA.w * pB.w; }

		public bool Equals(Vector4 pOther) { return this.x.Equals(pOther.x) && this.y.Equals(pOther.y) && this.z.Equals(pOther.z) && this.w.Equals(pOther.w); }
		public override bool Equals(object pOther) { return pOther is Vector4 && this.Equals((Vector4)pOther); }
		public override int GetHashCode() { return this.x.GetHashCode() ^ (this.y.GetHashCode() << 2) ^ (this.z.GetHashCode() >> 2) ^ (this.w.GetHashCode() >> 1); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", this.x, this.y, this.z, this.w);
		}
	}
}
