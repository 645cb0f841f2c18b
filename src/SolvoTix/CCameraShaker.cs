/*
 * Shakes its object (the player camera) by offsetting its local position. Each Shake adds a wave
 * of its own speed and magnitude that fades linearly to nothing over its duration, and running
 * shakes add up. The offset is laid over whatever local position the other scripts set this frame,
 * and taken off again when the shakes end, when StopAllShakes is called or when the component is
 * disabled.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SolvoTix
{
	public class CCameraShaker : MonoBehaviour
	{
		#region Nested Types
		private class CShake
		{
			public float duration;
			public float timeLeft;
			public float speed;
			public float magnitude;
			public Vector3 phase;
		}
		#endregion

		#region Fields
		private readonly List<CShake> shakes = new List<CShake>();
		private Vector3 basePosition;
		private Vector3 lastWrittenPosition;
		private bool offsetApplied;
		#endregion

		#region Unity Methods
		private void LateUpdate()
		{
			if (this.shakes.Count == 0)
			{
				return;
			}

			// Another script that wrote the position since our last write has set a new rest position.
			Vector3 tmpCurrent = this.transform.localPosition;
			if (!this.offsetApplied || tmpCurrent != this.lastWrittenPosition)
			{
				this.basePosition = tmpCurrent;
			}

			Vector3 tmpOffset = Vector3.zero;
			float tmpDelta = Time.deltaTime;
			for (int i = this.shakes.Count - 1; i >= 0; i--)
			{
				CShake tmpShake = this.shakes[i];
				tmpShake.timeLeft -= tmpDelta;
				if (tmpShake.timeLeft <= 0f)
				{
					this.shakes.RemoveAt(i);
					continue;
				}
				float tmpFade = tmpShake.timeLeft / tmpShake.duration;
				float tmpTime = (tmpShake.duration - tmpShake.timeLeft) * tmpShake.speed;
				tmpOffset += new Vector3(
					Mathf.Sin(tmpTime + tmpShake.phase.x),
					Mathf.Sin(tmpTime * 1.3f + tmpShake.phase.y),
					Mathf.Sin(tmpTime * 0.7f + tmpShake.phase.z) * 0.5f) * (tmpShake.magnitude * tmpFade);
			}

			this.lastWrittenPosition = this.basePosition + tmpOffset;
			this.transform.localPosition = this.lastWrittenPosition;
			this.offsetApplied = true;
			if (this.shakes.Count == 0)
			{
				this.RestorePosition();
			}
		}

		private void OnDisable()
		{
			this.StopAllShakes();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Adds a shake that lasts pDuration seconds, waves pSpeed radians per second and starts at
		/// pMagnitude units, fading to zero.
		/// </summary>
		public void Shake(float pDuration, float pSpeed, float pMagnitude)
		{
			if (pDuration <= 0f || !this.enabled)
			{
				return;
			}
			this.shakes.Add(new CShake
			{
				duration = pDuration,
				timeLeft = pDuration,
				speed = pSpeed,
				magnitude = pMagnitude,
				phase = new Vector3(Random.Range(0f, Mathf.PI * 2f), Random.Range(0f, Mathf.PI * 2f), Random.Range(0f, Mathf.PI * 2f))
			});
		}

		/// <summary>
		/// Ends every shake and puts the object back at its rest position.
		/// </summary>
		public void StopAllShakes()
		{
			this.shakes.Clear();
			this.RestorePosition();
		}
		#endregion

		#region Private Methods
		private void RestorePosition()
		{
			if (!this.offsetApplied)
			{
				return;
			}
			if (this.transform.localPosition == this.lastWrittenPosition)
			{
				this.transform.localPosition = this.basePosition;
			}
			this.offsetApplied = false;
		}
		#endregion
	}
}
