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
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.921568632f, 0.0156862754f, 1f); } }
		public static Color cyan { get { return new Color(0f, 1f, 1f, 1f); } }
		public static Color magenta { get { return new Color(1f, 0f, 1f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }

		public float this[int pIndex]
		{
			get
			{
				switch (pIndex)
				{
					case 0: return this.r;
					case 1: return this.g;
					case 2: return this.b;
					case 3: return this.a;
					default: throw new IndexOutOfRangeException("Invalid Color index(" + pIndex + ")!");
				}
			}
			set
			{
				switch (pIndex)
				{
					case 0: this.r = value; break;
					case 1: this.g = value; break;
					case 2: this.b = value; break;
					case 3: this.a = value; break;
					default: throw new IndexOutOfRangeException("Invalid Color index(" + pIndex + ")!");
				}
			}
		}
		#endregion

		#region Derived values
		public float grayscale { get { return 0.299f * this.r + 0.587f * this.g + 0.114f * this.b; } }
		public float maxColorComponent { get { return Mathf.Max(Mathf.Max(this.r, this.g), this.b); } }
		public Color linear { get { return new Color(Mathf.GammaToLinearSpace(this.r), Mathf.GammaToLinearSpace(this.g), Mathf.GammaToLinearSpace(this.b), this.a); } }
		public Color gamma { get { return new Color(Mathf.LinearToGammaSpace(this.r), Mathf.LinearToGammaSpace(this.g), Mathf.LinearToGammaSpace(this.b), this.a); } }

		public static Color Lerp(Color pA, Color pB, float pT) { return LerpUnclamped(pA, pB, Mathf.Clamp01(pT)); }

		public static Color LerpUnclamped(Color pA, Color pB, float pT)
		{
			return new Color(pA.r + (pB.r - pA.r) * pT, pA.g + (pB.g - pA.g) * pT, pA.b + (pB.b - pA.b) * pT, pA.a + (pB.a - pA.a) * pT);
		}

		public static void RGBToHSV(Color pRgb, out float pH, out float pS, out float pV)
		{
			float tmpMax = pRgb.maxColorComponent;
			float tmpMin = Mathf.Min(Mathf.Min(pRgb.r, pRgb.g), pRgb.b);
			float tmpDelta = tmpMax - tmpMin;
			pV = tmpMax;
			pS = tmpMax > 0f ? tmpDelta / tmpMax : 0f;
			if (tmpDelta <= 0f)
			{
				pH = 0f;
				return;
			}
			float tmpH;
			if (tmpMax == pRgb.r)
				tmpH = (pRgb.g - pRgb.b) / tmpDelta;
			else if (tmpMax == pRgb.g)
				tmpH = 2f + (pRgb.b - pRgb.r) / tmpDelta;
			else
				tmpH = 4f + (pRgb.r - pRgb.g) / tmpDelta;
			tmpH /= 6f;
			if (tmpH < 0f)
				tmpH += 1f;
			pH = tmpH;
		}

		public static Color HSVToRGB(float pH, float pS, float pV) { return HSVToRGB(pH, pS, pV, true); }

		public static Color HSVToRGB(float pH, float pS, float pV, bool pHdr)
		{
			if (pS == 0f)
				return new Color(pV, pV, pV, 1f);
			float tmpH = Mathf.Repeat(pH, 1f) * 6f;
			int tmpSector = Mathf.FloorToInt(tmpH) % 6;
			float tmpF = tmpH - Mathf.Floor(tmpH);
			float tmpP = pV * (1f - pS);
			float tmpQ = pV * (1f - pS * tmpF);
			float tmpT = pV * (1f - pS * (1f - tmpF));
			Color tmpColor;
			switch (tmpSector)
			{
				case 0: tmpColor = new Color(pV, tmpT, tmpP); break;
				case 1: tmpColor = new Color(tmpQ, pV, tmpP); break;
				case 2: tmpColor = new Color(tmpP, pV, tmpT); break;
				case 3: tmpColor = new Color(tmpP, tmpQ, pV); break;
				case 4: tmpColor = new Color(tmpT, tmpP, pV); break;
				default: tmpColor = new Color(pV, tmpP, tmpQ); break;
			}
			if (!pHdr)
			{
				tmpColor.r = Mathf.Clamp01(tmpColor.r);
				tmpColor.g = Mathf.Clamp01(tmpColor.g);
				tmpColor.b = Mathf.Clamp01(tmpColor.b);
			}
			return tmpColor;
		}
		#endregion

		#region Operators
		public static Color operator +(Color pA, Color pB) { return new Color(pA.r + pB.r, pA.g + pB.g, pA.b + pB.b, pA.a + pB.a); }
		public static Color operator -(Color pA, Color pB) { return new Color(pA.r - pB.r, pA.g - pB.g, pA.b - pB.b, pA.a - pB.a); }
		public static Color operator *(Color pA, Color pB) { return new Color(pA.r * pB.r, pA.g * pB.g, pA.b * pB.b, pA.a * pB.a); }
		public static Color operator *(Color pA, float pB) { return new Color(pA.r * pB, pA.g * pB, pA.b * pB, pA.a * pB); }
		public static Color operator *(float pB, Color pA) { return new Color(pA.r * pB, pA.g * pB, pA.b * pB, pA.a * pB); }
		public static Color operator /(Color pA, float pB) { return new Color(pA.r / pB, pA.g / pB, pA.b / pB, pA.a / pB); }
		public static bool operator ==(Color pA, Color pB) { return (Vector4)pA == (Vector4)pB; }
		public static bool operator !=(Color pA, Color pB) { return !(pA == pB); }

		public static implicit operator Vector4(Color pC) { return new Vector4(pC.r, pC.g, pC.b, pC.a); }
		public static implicit operator Color(Vector4 pV) { return new Color(pV.x, pV.y, pV.z, pV.w); }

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

		public static implicit operator Color32(Color pC)
		{
			return new Color32((byte)Mathf.Round(Mathf.Clamp01(pC.r) * 255f), (byte)Mathf.Round(Mathf.Clamp01(pC.g) * 255f), (byte)Mathf.Round(Mathf.Clamp01(pC.b) * 255f), (byte)Mathf.Round(Mathf.Clamp01(pC.a) * 255f));
		}

		public static implicit operator Color(Color32 pC) { return new Color(pC.r / 255f, pC.g / 255f, pC.b / 255f, pC.a / 255f); }

		public static Color32 Lerp(Color32 pA, Color32 pB, float pT) { return Color.Lerp(pA, pB, pT); }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", this.r, this.g, this.b, this.a); }
	}
}
