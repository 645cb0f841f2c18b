// Stand-in for UnityEngine.Color and Color32: RGBA colours as floats (0..1) and bytes.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>An RGBA colour with float components in 0..1.</summary>
	[Serializable]
	public struct Color : IEquatable<Color>
	{
		public float r;
		public float g;
		public float b;
		public float a;

		#region Construction
		public Color(float pR, float pG, float pB, float pA) { this.r = pR; this.g = pG; this.b = pB; this.a = pA; }
		public Color(float pR, float pG, float pB) { this.r = pR; this.g = pG; this.b = pB; this.a = 1f; }

		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.921568632f, 0.0156862754f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }
		#endregion

		#region Derived values
		public static Color Lerp(Color pA, Color pB, float pT) { return LerpUnclamped(pA, pB, Mathf.Clamp01(pT)); }

		public static Color LerpUnclamped(Color pA, Color pB, float pT)
		{
			return new Color(pA.r + (pB.r - pA.r) * pT, pA.g + (pB.g - pA.g) * pT, pA.b + (pB.b - pA.b) * pT, pA.a + (pB.a - pA.a) * pT);
		}
		#endregion

		#region Operators
		public static implicit operator Vector4(Color pC) { return new Vector4(pC.r, pC.g, pC.b, pC.a); }

		public bool Equals(Color pOther) { return this.r.Equals(pOther.r) && this.g.Equals(pOther.g) && this.b.Equals(pOther.b) && this.a.Equals(pOther.a); }
		public override bool Equals(object pOther) { return pOther is Color && this.Equals((Color)pOther); }
		public override int GetHashCode() { return ((Vector4)this).GetHashCode(); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", this.r, this.g, this.b, this.a);
		}
		#endregion
	}

	/// <summary>An RGBA colour with byte components.</summary>
	[Serializable]
	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte pR, byte pG, byte pB, byte pA) { this.r = pR; this.g = pG; this.b = pB; this.a = pA; }

		/// <summary>
		/// Unity also converts Color to Color32 implicitly, clamping and rounding each component,
		/// but this stub converts only from Color32 to Color.
		/// </summary>
		public static implicit operator Color(Color32 pC) { return new Color(pC.r / 255f, pC.g / 255f, pC.b / 255f, pC.a / 255f); }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", this.r, this.g, this.b, this.a); }
	}
}
