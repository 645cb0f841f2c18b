// Stand-in for UnityEngine.Mathf: float math helpers with the engine's semantics.
using System;

namespace UnityEngine
{
	/// <summary>Float math helpers.</summary>
	public struct Mathf
	{
		/// <summary>
		/// Unity's Mathf also has members such as Infinity, Asin, Acos, Exp, MoveTowards and
		/// SmoothDamp, and this stub has none of them.
		/// </summary>
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI * 2f / 360f;
		public const float Rad2Deg = 1f / Deg2Rad;
		public static readonly float Epsilon = float.Epsilon;

		#region Basic functions
		public static float Sin(float pF) { return (float)Math.Sin(pF); }
		public static float Cos(float pF) { return (float)Math.Cos(pF); }
		public static float Tan(float pF) { return (float)Math.Tan(pF); }
		public static float Atan(float pF) { return (float)Math.Atan(pF); }
		public static float Atan2(float pY, float pX) { return (float)Math.Atan2(pY, pX); }
		public static float Sqrt(float pF) { return (float)Math.Sqrt(pF); }
		public static float Abs(float pF) { return Math.Abs(pF); }
		public static int Abs(int pValue) { return Math.Abs(pValue); }
		public static float Pow(float pF, float pP) { return (float)Math.Pow(pF, pP); }
		public static float Log(float pF, float pP) { return (float)Math.Log(pF, pP); }
		public static float Log10(float pF) { return (float)Math.Log10(pF); }
		public static float Ceil(float pF) { return (float)Math.Ceiling(pF); }
		public static float Floor(float pF) { return (float)Math.Floor(pF); }
		/// <summary>Rounds to the nearest integer; halves go to the even one.</summary>
		public static float Round(float pF) { return (float)Math.Round(pF); }
		public static int RoundToInt(float pF) { return (int)Math.Round(pF); }
		/// <summary>1 for zero and positive values, -1 for negative ones.</summary>
		public static float Sign(float pF) { return pF >= 0f ? 1f : -1f; }

		public static float Min(float pA, float pB) { return pA < pB ? pA : pB; }
		public static int Min(int pA, int pB) { return pA < pB ? pA : pB; }
		public static float Max(float pA, float pB) { return pA > pB ? pA : pB; }
		public static int Max(int pA, int pB) { return pA > pB ? pA : pB; }

		public static float Clamp(float pValue, float pMin, float pMax) { return pValue < pMin ? pMin : (pValue > pMax ? pMax : pValue); }
		public static int Clamp(int pValue, int pMin, int pMax) { return pValue < pMin ? pMin : (pValue > pMax ? pMax : pValue); }
		public static float Clamp01(float pValue) { return pValue < 0f ? 0f : (pValue > 1f ? 1f : pValue); }

		/// <summary>True when the two values are within a tiny, magnitude-relative distance.</summary>
		public static bool Approximately(float pA, float pB)
		{
			return Math.Abs(pB - pA) < Math.Max(0.000001f * Math.Max(Math.Abs(pA), Math.Abs(pB)), Epsilon * 8f);
		}
		#endregion

		#region Interpolation
		public static float Lerp(float pA, float pB, float pT) { return pA + (pB - pA) * Clamp01(pT); }
		public static float LerpUnclamped(float pA, float pB, float pT) { return pA + (pB - pA) * pT; }

		public static float InverseLerp(float pA, float pB, float pValue)
		{
			return pA != pB ? Clamp01((pValue - pA) / (pB - pA)) : 0f;
		}

		/// <summary>Loops pT into 0..pLength.</summary>
		public static float Repeat(float pT, float pLength)
		{
			return Clamp(pT - Floor(pT / pLength) * pLength, 0f, pLength);
		}

		public static float PingPong(float pT, float pLength)
		{
			pT = Repeat(pT, pLength * 2f);
			return pLength - Math.Abs(pT - pLength);
		}
		#endregion
	}
}
