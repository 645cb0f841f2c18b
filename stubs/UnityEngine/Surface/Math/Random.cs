// Stand-in for UnityEngine.Random: a seedable xorshift128 generator with the engine's range rules.
using System;

namespace UnityEngine
{
	/// <summary>The global pseudo-random generator.</summary>
	public static class Random
	{
		/// <summary>The generator's whole state (four words).</summary>
		[Serializable]
		public struct State
		{
			[SerializeField] internal uint s0;
			[SerializeField] internal uint s1;
			[SerializeField] internal uint s2;
			[SerializeField] internal uint s3;
		}

		private static State s_State = Seeded(Environment.TickCount);
		private static int s_Seed;

		#region State
		private static State Seeded(int pSeed)
		{
			State tmpState;
			tmpState.s0 = (uint)pSeed;
			tmpState.s1 = tmpState.s0 * 1812433253u + 1u;
			tmpState.s2 = tmpState.s1 * 1812433253u + 1u;
			tmpState.s3 = tmpState.s2 * 1812433253u + 1u;
			return tmpState;
		}

		/// <summary>Starts the sequence again from pSeed.</summary>
		public static void InitState(int pSeed)
		{
			s_Seed = pSeed;
			s_State = Seeded(pSeed);
		}

		[Obsolete("Use Random.InitState")]
		public static int seed
		{
			get { return s_Seed; }
			set { InitState(value); }
		}

		public static State state
		{
			get { return s_State; }
			set { s_State = value; }
		}

		private static uint NextUInt()
		{
			uint tmpT = s_State.s0 ^ (s_State.s0 << 11);
			s_State.s0 = s_State.s1;
			s_State.s1 = s_State.s2;
			s_State.s2 = s_State.s3;
			s_State.s3 = s_State.s3 ^ (s_State.s3 >> 19) ^ tmpT ^ (tmpT >> 8);
			return s_State.s3;
		}
		#endregion

		#region Values
		/// <summary>A float in 0..1, both ends included.</summary>
		public static float value { get { return (NextUInt() & 0x7FFFFFu) / 8388607f; } }

		/// <summary>A float in pMin..pMax, both ends included.</summary>
		public static float Range(float pMin, float pMax)
		{
			float tmpT = value;
			return pMin * (1f - tmpT) + pMax * tmpT;
		}

		/// <summary>An int in pMin..pMax-1 (pMax excluded); pMin when both are equal.</summary>
		public static int Range(int pMin, int pMax)
		{
			if (pMin < pMax)
				return (int)(pMin + (long)(NextUInt() % (uint)((long)pMax - pMin)));
			if (pMin > pMax)
				return (int)(pMin - (long)(NextUInt() % (uint)((long)pMin - pMax)));
			return pMin;
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				float tmpAngle = Range(0f, Mathf.PI * 2f);
				float tmpRadius = Mathf.Sqrt(value);
				return new Vector2(Mathf.Cos(tmpAngle) * tmpRadius, Mathf.Sin(tmpAngle) * tmpRadius);
			}
		}

		public static Vector3 onUnitSphere
		{
			get
			{
				float tmpZ = Range(-1f, 1f);
				float tmpAngle = Range(0f, Mathf.PI * 2f);
				float tmpR = Mathf.Sqrt(Math.Max(0f, 1f - tmpZ * tmpZ));
				return new Vector3(Mathf.Cos(tmpAngle) * tmpR, Mathf.Sin(tmpAngle) * tmpR, tmpZ);
			}
		}

		public static Vector3 insideUnitSphere { get { return onUnitSphere * (float)Math.Pow(value, 1.0 / 3.0); } }

		/// <summary>A uniformly distributed rotation.</summary>
		public static Quaternion rotationUniform
		{
			get
			{
				float tmpU1 = value, tmpU2 = value * Mathf.PI * 2f, tmpU3 = value * Mathf.PI * 2f;
				float tmpA = Mathf.Sqrt(1f - tmpU1), tmpB = Mathf.Sqrt(tmpU1);
				return Quaternion.Normalize(new Quaternion(tmpA * Mathf.Sin(tmpU2), tmpA * Mathf.Cos(tmpU2), tmpB * Mathf.Sin(tmpU3), tmpB * Mathf.Cos(tmpU3)));
			}
		}

		public static Quaternion rotation { get { return rotationUniform; } }

		public static Color ColorHSV() { return ColorHSV(0f, 1f, 0f, 1f, 0f, 1f, 1f, 1f); }
		public static Color ColorHSV(float pHueMin, float pHueMax) { return ColorHSV(pHueMin, pHueMax, 0f, 1f, 0f, 1f, 1f, 1f); }
		public static Color ColorHSV(float pHueMin, float pHueMax, float pSaturationMin, float pSaturationMax) { return ColorHSV(pHueMin, pHueMax, pSaturationMin, pSaturationMax, 0f, 1f, 1f, 1f); }
		public static Color ColorHSV(float pHueMin, float pHueMax, float pSaturationMin, float pSaturationMax, float pValueMin, float pValueMax) { return ColorHSV(pHueMin, pHueMax, pSaturationMin, pSaturationMax, pValueMin, pValueMax, 1f, 1f); }

		public static Color ColorHSV(float pHueMin, float pHueMax, float pSaturationMin, float pSaturationMax, float pValueMin, float pValueMax, float pAlphaMin, float pAlphaMax)
		{
			Color tmpColor = Color.HSVToRGB(Mathf.Lerp(pHueMin, pHueMax, value), Mathf.Lerp(pSaturationMin, pSaturationMax, value), Mathf.Lerp(pValueMin, pValueMax, value), true);
			tmpColor.a = Mathf.Lerp(pAlphaMin, pAlphaMax, value);
			return tmpColor;
		}
		#endregion
	}
}
