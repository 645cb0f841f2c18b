// Stand-in for UnityEngine.Mathf: float math helpers with the engine's semantics.
using System;

namespace UnityEngine
{
	/// <summary>Float math helpers.</summary>
	public struct Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float NegativeInfinity = float.NegativeInfinity;
		public const float Deg2Rad = PI * 2f / 360f;
		public const float Rad2Deg = 1f / Deg2Rad;
		public static readonly float Epsilon = float.Epsilon;

		#region Basic functions
		public static float Sin(float pF) { return (float)Math.Sin(pF); }
		public static float Cos(float pF) { return (float)Math.Cos(pF); }
		public static float Tan(float pF) { return (float)Math.Tan(pF); }
		public static float Asin(float pF) { return (float)Math.Asin(pF); }
		public static float Acos(float pF) { return (float)Math.Acos(pF); }
		public static float Atan(float pF) { return (float)Math.Atan(pF); }
		public static float Atan2(float pY, float pX) { return (float)Math.Atan2(pY, pX); }
		public static float Sqrt(float pF) { return (float)Math.Sqrt(pF); }
		public static float Abs(float pF) { return Math.Abs(pF); }
		public static int Abs(int pValue) { return Math.Abs(pValue); }
		public static float Pow(float pF, float pP) { return (float)Math.Pow(pF, pP); }
		public static float Exp(float pPower) { return (float)Math.Exp(pPower); }
		public static float Log(float pF, float pP) { return (float)Math.Log(pF, pP); }
		public static float Log(float pF) { return (float)Math.Log(pF); }
		public static float Log10(float pF) { return (float)Math.Log10(pF); }
		public static float Ceil(float pF) { return (float)Math.Ceiling(pF); }
		public static float Floor(float pF) { return (float)Math.Floor(pF); }
		/// <summary>Rounds to the nearest integer; halves go to the even one.</summary>
		public static float Round(float pF) { return (float)Math.Round(pF); }
		public static int CeilToInt(float pF) { return (int)Math.Ceiling(pF); }
		public static int FloorToInt(float pF) { return (int)Math.Floor(pF); }
		public static int RoundToInt(float pF) { return (int)Math.Round(pF); }
		/// <summary>1 for zero and positive values, -1 for negative ones.</summary>
		public static float Sign(float pF) { return pF >= 0f ? 1f : -1f; }

		public static float Min(float pA, float pB) { return pA < pB ? pA : pB; }
		public static int Min(int pA, int pB) { return pA < pB ? pA : pB; }
		public static float Max(float pA, float pB) { return pA > pB ? pA : pB; }
		public static int Max(int pA, int pB) { return pA > pB ? pA : pB; }

		public static float Min(params float[] pValues)
		{
			if (pValues.Length == 0)
				return 0f;
			float tmpMin = pValues[0];
			for (int tmpI = 1; tmpI < pValues.Length; tmpI++)
				if (pValues[tmpI] < tmpMin)
					tmpMin = pValues[tmpI];
			return tmpMin;
		}

		public static int Min(params int[] pValues)
		{
			if (pValues.Length == 0)
				return 0;
			int tmpMin = pValues[0];
			for (int tmpI = 1; tmpI < pValues.Length; tmpI++)
				if (pValues[tmpI] < tmpMin)
					tmpMin = pValues[tmpI];
			return tmpMin;
		}

		public static float Max(params float[] pValues)
		{
			if (pValues.Length == 0)
				return 0f;
			float tmpMax = pValues[0];
			for (int tmpI = 1; tmpI < pValues.Length; tmpI++)
				if (pValues[tmpI] > tmpMax)
					tmpMax = pValues[tmpI];
			return tmpMax;
		}

		public static int Max(params int[] pValues)
		{
			if (pValues.Length == 0)
				return 0;
			int tmpMax = pValues[0];
			for (int tmpI = 1; tmpI < pValues.Length; tmpI++)
				if (pValues[tmpI] > tmpMax)
					tmpMax = pValues[tmpI];
			return tmpMax;
		}

		public static float Clamp(float pValue, float pMin, float pMax) { return pValue < pMin ? pMin : (pValue > pMax ? pMax : pValue); }
		public static int Clamp(int pValue, int pMin, int pMax) { return pValue < pMin ? pMin : (pValue > pMax ? pMax : pValue); }
		public static float Clamp01(float pValue) { return pValue < 0f ? 0f : (pValue > 1f ? 1f : pValue); }

		/// <summary>True when the two values are within a tiny, magnitude-relative distance.</summary>
		public static bool Approximately(float pA, float pB)
		{
			return Math.Abs(pB - pA) < Math.Max(0.000001f * Math.Max(Math.Abs(pA), Math.Abs(pB)), Epsilon * 8f);
		}

		public static bool IsPowerOfTwo(int pValue) { return pValue > 0 && (pValue & (pValue - 1)) == 0; }

		public static int NextPowerOfTwo(int pValue)
		{
			if (pValue <= 0)
				return 0;
			int tmpResult = 1;
			while (tmpResult < pValue)
				tmpResult <<= 1;
			return tmpResult;
		}

		public static int ClosestPowerOfTwo(int pValue)
		{
			int tmpNext = NextPowerOfTwo(pValue);
			int tmpPrevious = tmpNext >> 1;
			return pValue - tmpPrevious < tmpNext - pValue ? tmpPrevious : tmpNext;
		}
		#endregion

		#region Interpolation
		public static float Lerp(float pA, float pB, float pT) { return pA + (pB - pA) * Clamp01(pT); }
		public static float LerpUnclamped(float pA, float pB, float pT) { return pA + (pB - pA) * pT; }

		public static float LerpAngle(float pA, float pB, float pT)
		{
			float tmpDelta = Repeat(pB - pA, 360f);
			if (tmpDelta > 180f)
				tmpDelta -= 360f;
			return pA + tmpDelta * Clamp01(pT);
		}

		public static float InverseLerp(float pA, float pB, float pValue)
		{
			return pA != pB ? Clamp01((pValue - pA) / (pB - pA)) : 0f;
		}

		public static float MoveTowards(float pCurrent, float pTarget, float pMaxDelta)
		{
			if (Math.Abs(pTarget - pCurrent) <= pMaxDelta)
				return pTarget;
			return pCurrent + Sign(pTarget - pCurrent) * pMaxDelta;
		}

		public static float MoveTowardsAngle(float pCurrent, float pTarget, float pMaxDelta)
		{
			float tmpDelta = DeltaAngle(pCurrent, pTarget);
			if (-pMaxDelta < tmpDelta && tmpDelta < pMaxDelta)
				return pTarget;
			return MoveTowards(pCurrent, pCurrent + tmpDelta, pMaxDelta);
		}

		public static float SmoothStep(float pFrom, float pTo, float pT)
		{
			pT = Clamp01(pT);
			pT = -2f * pT * pT * pT + 3f * pT * pT;
			return pTo * pT + pFrom * (1f - pT);
		}

		public static float SmoothDamp(float pCurrent, float pTarget, ref float pCurrentVelocity, float pSmoothTime)
		{
			return SmoothDamp(pCurrent, pTarget, ref pCurrentVelocity, pSmoothTime, Infinity, Time.deltaTime);
		}

		public static float SmoothDamp(float pCurrent, float pTarget, ref float pCurrentVelocity, float pSmoothTime, float pMaxSpeed)
		{
			return SmoothDamp(pCurrent, pTarget, ref pCurrentVelocity, pSmoothTime, pMaxSpeed, Time.deltaTime);
		}

		/// <summary>A critically damped spring towards pTarget (the usual closed-form approximation).</summary>
		public static float SmoothDamp(float pCurrent, float pTarget, ref float pCurrentVelocity, float pSmoothTime, float pMaxSpeed, float pDeltaTime)
		{
			pSmoothTime = Max(0.0001f, pSmoothTime);
			float tmpOmega = 2f / pSmoothTime;
			float tmpX = tmpOmega * pDeltaTime;
			float tmpExp = 1f / (1f + tmpX + 0.48f * tmpX * tmpX + 0.235f * tmpX * tmpX * tmpX);
			float tmpChange = pCurrent - pTarget;
			float tmpOriginalTarget = pTarget;
			float tmpMaxChange = pMaxSpeed * pSmoothTime;
			tmpChange = Clamp(tmpChange, -tmpMaxChange, tmpMaxChange);
			pTarget = pCurrent - tmpChange;
			float tmpTemp = (pCurrentVelocity + tmpOmega * tmpChange) * pDeltaTime;
			pCurrentVelocity = (pCurrentVelocity - tmpOmega * tmpTemp) * tmpExp;
			float tmpOutput = pTarget + (tmpChange + tmpTemp) * tmpExp;
			if (tmpOriginalTarget - pCurrent > 0f == tmpOutput > tmpOriginalTarget)
			{
				tmpOutput = tmpOriginalTarget;
				pCurrentVelocity = pDeltaTime > 0f ? (tmpOutput - tmpOriginalTarget) / pDeltaTime : 0f;
			}
			return tmpOutput;
		}

		public static float SmoothDampAngle(float pCurrent, float pTarget, ref float pCurrentVelocity, float pSmoothTime)
		{
			return SmoothDampAngle(pCurrent, pTarget, ref pCurrentVelocity, pSmoothTime, Infinity, Time.deltaTime);
		}

		public static float SmoothDampAngle(float pCurrent, float pTarget, ref float pCurrentVelocity, float pSmoothTime, float pMaxSpeed, float pDeltaTime)
		{
			pTarget = pCurrent + DeltaAngle(pCurrent, pTarget);
			return SmoothDamp(pCurrent, pTarget, ref pCurrentVelocity, pSmoothTime, pMaxSpeed, pDeltaTime);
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

		/// <summary>The shortest difference between two angles in degrees (-180..180).</summary>
		public static float DeltaAngle(float pCurrent, float pTarget)
		{
			float tmpDelta = Repeat(pTarget - pCurrent, 360f);
			if (tmpDelta > 180f)
				tmpDelta -= 360f;
			return tmpDelta;
		}
		#endregion

		#region Noise
		private static readonly int[] s_Permutation = BuildPermutation();

		private static int[] BuildPermutation()
		{
			// A fixed shuffle of 0..255 (deterministic across runs), repeated twice.
			int[] tmpBase = new int[256];
			for (int tmpI = 0; tmpI < 256; tmpI++)
				tmpBase[tmpI] = tmpI;
			uint tmpState = 2463534242u;
			for (int tmpI = 255; tmpI > 0; tmpI--)
			{
				tmpState ^= tmpState << 13;
				tmpState ^= tmpState >> 17;
				tmpState ^= tmpState << 5;
				int tmpJ = (int)(tmpState % (uint)(tmpI + 1));
				int tmpSwap = tmpBase[tmpI];
				tmpBase[tmpI] = tmpBase[tmpJ];
				tmpBase[tmpJ] = tmpSwap;
			}
			int[] tmpResult = new int[512];
			for (int tmpI = 0; tmpI < 512; tmpI++)
				tmpResult[tmpI] = tmpBase[tmpI & 255];
			return tmpResult;
		}

		private static float Fade(float pT) { return pT * pT * pT * (pT * (pT * 6f - 15f) + 10f); }

		private static float Grad(int pHash, float pX, float pY)
		{
			switch (pHash & 3)
			{
				case 0: return pX + pY;
				case 1: return -pX + pY;
				case 2: return pX - pY;
				default: return -pX - pY;
			}
		}

		/// <summary>2D gradient noise, roughly in 0..1.</summary>
		public static float PerlinNoise(float pX, float pY)
		{
			int tmpXi = FloorToInt(pX) & 255;
			int tmpYi = FloorToInt(pY) & 255;
			float tmpXf = pX - Floor(pX);
			float tmpYf = pY - Floor(pY);
			float tmpU = Fade(tmpXf);
			float tmpV = Fade(tmpYf);
			int[] tmpP = s_Permutation;
			int tmpAA = tmpP[tmpP[tmpXi] + tmpYi];
			int tmpAB = tmpP[tmpP[tmpXi] + tmpYi + 1];
			int tmpBA = tmpP[tmpP[tmpXi + 1] + tmpYi];
			int tmpBB = tmpP[tmpP[tmpXi + 1] + tmpYi + 1];
			float tmpX1 = LerpUnclamped(Grad(tmpAA, tmpXf, tmpYf), Grad(tmpBA, tmpXf - 1f, tmpYf), tmpU);
			float tmpX2 = LerpUnclamped(Grad(tmpAB, tmpXf, tmpYf - 1f), Grad(tmpBB, tmpXf - 1f, tmpYf - 1f), tmpU);
			return Clamp01((LerpUnclamped(tmpX1, tmpX2, tmpV) + 1f) * 0.5f);
		}
		#endregion

		#region Colour space
		public static float GammaToLinearSpace(float pValue)
		{
			return pValue <= 0.04045f ? pValue / 12.92f : (float)Math.Pow((pValue + 0.055) / 1.055, 2.4);
		}

		public static float LinearToGammaSpace(float pValue)
		{
			return pValue <= 0.0031308f ? pValue * 12.92f : (float)(1.055 * Math.Pow(pValue, 1.0 / 2.4) - 0.055);
		}
		#endregion
	}
}
