/*
 * Produces a vertical bob offset that callers read through Offset() while the DoBobCycle coroutine
 * runs. The offset rises linearly from zero to BobAmount over BobDuration seconds, then falls back
 * to zero over the same time, and changes once per fixed-update wait.
 */
using UnityEngine;
using System.Collections;
 
namespace SolvoTix.Mobile
{
    [System.Serializable]
	public class CLerpControlledBob
	{
		public float BobDuration;
		public float BobAmount;
 
		private float m_Offset = 0f;

        public CLerpControlledBob() { }

		public float Offset()
		{
                return m_Offset;
		}
 
		public IEnumerator DoBobCycle()
		{
			// Make the camera move down slightly
			float t = 0f;
			while (t < BobDuration)
			{
				m_Offset = Mathf.Lerp(0f, BobAmount, t/BobDuration);
				t += Time.deltaTime;
 
				yield return new WaitForFixedUpdate();
			}
 
			// Make it move back to neutral
			t = 0f;
			while (t < BobDuration)
			{
				m_Offset = Mathf.Lerp(BobAmount, 0f, t/BobDuration);
				t += Time.deltaTime;
 
				yield return new WaitForFixedUpdate();
			}
			// The last lerp step stops short of t/BobDuration = 1, so the offset is set to exactly
			// zero here to end the cycle at neutral.
			m_Offset = 0f;
		}
	}
 
}
