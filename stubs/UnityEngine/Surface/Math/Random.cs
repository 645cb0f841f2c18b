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
			s_State = Seeded(pSeed);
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
		#endregion
	}
}
