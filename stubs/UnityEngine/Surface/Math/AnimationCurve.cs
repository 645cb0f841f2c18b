// Stand-in for UnityEngine.AnimationCurve, Keyframe and WrapMode: a Hermite curve evaluated for real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>How a curve or an animation behaves past its ends.</summary>
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8,
		Clamp = 1
	}

	/// <summary>One key of an AnimationCurve.</summary>
	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float pTime, float pValue) { this.time = pTime; this.value = pValue; this.inTangent = 0f; this.outTangent = 0f; }
		public Keyframe(float pTime, float pValue, float pInTangent, float pOutTangent) { this.time = pTime; this.value = pValue; this.inTangent = pInTangent; this.outTangent = pOutTangent; }
	}

	/// <summary>A curve of keys joined by cubic Hermite segments.</summary>
	[Serializable]
	public class AnimationCurve
	{
		[SerializeField] private Keyframe[] m_Curve;
		/// <summary>
		/// Unity lets code change these wrap modes through preWrapMode and postWrapMode, but this
		/// stub has no such setters, so outside serialization both stay ClampForever.
		/// </summary>
		[SerializeField] private WrapMode m_PreInfinity = WrapMode.ClampForever;
		[SerializeField] private WrapMode m_PostInfinity = WrapMode.ClampForever;

		#region Construction
		public AnimationCurve() { this.m_Curve = new Keyframe[0]; }

		public AnimationCurve(params Keyframe[] pKeys) { this.keys = pKeys; }

		public static AnimationCurve Linear(float pTimeStart, float pValueStart, float pTimeEnd, float pValueEnd)
		{
			// If the start and end times are equal, this stub still builds two keys with flat
			// tangents, whereas Unity's Linear returns a curve holding only the start key.
			float tmpTangent = pTimeEnd == pTimeStart ? 0f : (pValueEnd - pValueStart) / (pTimeEnd - pTimeStart);
			return new AnimationCurve(new Keyframe(pTimeStart, pValueStart, 0f, tmpTangent), new Keyframe(pTimeEnd, pValueEnd, tmpTangent, 0f));
		}

		public static AnimationCurve EaseInOut(float pTimeStart, float pValueStart, float pTimeEnd, float pValueEnd)
		{
			// EaseInOut does the same here: equal times still give two keys, whereas Unity returns
			// just the start key.
			return new AnimationCurve(new Keyframe(pTimeStart, pValueStart, 0f, 0f), new Keyframe(pTimeEnd, pValueEnd, 0f, 0f));
		}

		public static AnimationCurve Constant(float pTimeStart, float pTimeEnd, float pValue)
		{
			return new AnimationCurve(new Keyframe(pTimeStart, pValue, 0f, 0f), new Keyframe(pTimeEnd, pValue, 0f, 0f));
		}
		#endregion

		#region Keys
		/// <summary>A copy of the keys, sorted by time.</summary>
		public Keyframe[] keys
		{
			get { return this.m_Curve == null ? new Keyframe[0] : (Keyframe[])this.m_Curve.Clone(); }
			set
			{
				List<Keyframe> tmpKeys = new List<Keyframe>(value ?? new Keyframe[0]);
				tmpKeys.Sort((pA, pB) => pA.time.CompareTo(pB.time));
				this.m_Curve = tmpKeys.ToArray();
			}
		}

		public int length { get { return this.m_Curve == null ? 0 : this.m_Curve.Length; } }

		public Keyframe this[int pIndex] { get { return this.m_Curve[pIndex]; } }
		#endregion

		#region Evaluation
		/// <summary>The curve's value at pTime.</summary>
		public float Evaluate(float pTime)
		{
			Keyframe[] tmpKeys = this.m_Curve;
			if (tmpKeys == null || tmpKeys.Length == 0)
				return 0f;
			if (tmpKeys.Length == 1)
				return tmpKeys[0].value;
			float tmpStart = tmpKeys[0].time;
			float tmpEnd = tmpKeys[tmpKeys.Length - 1].time;
			float tmpLength = tmpEnd - tmpStart;
			if (pTime < tmpStart)
				pTime = this.Wrap(pTime, tmpStart, tmpLength, this.m_PreInfinity);
			else if (pTime > tmpEnd)
				pTime = this.Wrap(pTime, tmpStart, tmpLength, this.m_PostInfinity);
			if (pTime <= tmpStart)
				return tmpKeys[0].value;
			if (pTime >= tmpEnd)
				return tmpKeys[tmpKeys.Length - 1].value;
			int tmpIndex = 0;
			while (tmpIndex < tmpKeys.Length - 2 && pTime >= tmpKeys[tmpIndex + 1].time)
				tmpIndex++;
			Keyframe tmpA = tmpKeys[tmpIndex];
			Keyframe tmpB = tmpKeys[tmpIndex + 1];
			float tmpDt = tmpB.time - tmpA.time;
			if (tmpDt <= 0f)
				return tmpB.value;
			if (float.IsInfinity(tmpA.outTangent) || float.IsInfinity(tmpB.inTangent))
				return tmpA.value;
			float tmpT = (pTime - tmpA.time) / tmpDt;
			float tmpT2 = tmpT * tmpT;
			float tmpT3 = tmpT2 * tmpT;
			float tmpH00 = 2f * tmpT3 - 3f * tmpT2 + 1f;
			float tmpH10 = tmpT3 - 2f * tmpT2 + tmpT;
			float tmpH01 = -2f * tmpT3 + 3f * tmpT2;
			float tmpH11 = tmpT3 - tmpT2;
			return tmpH00 * tmpA.value + tmpH10 * tmpDt * tmpA.outTangent + tmpH01 * tmpB.value + tmpH11 * tmpDt * tmpB.inTangent;
		}

		private float Wrap(float pTime, float pStart, float pLength, WrapMode pMode)
		{
			if (pLength <= 0f)
				return pStart;
			switch (pMode)
			{
				case WrapMode.Loop:
					return pStart + Mathf.Repeat(pTime - pStart, pLength);
				case WrapMode.PingPong:
					return pStart + Mathf.PingPong(pTime - pStart, pLength);
				default:
					return pTime;
			}
		}
		#endregion
	}
}
