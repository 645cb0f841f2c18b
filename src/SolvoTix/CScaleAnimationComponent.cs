/*
 * Pulses the scale of its object: each pulse grows the scale from its rest value to pulseScale
 * times that value and back within pulseDuration seconds of unscaled time. With counter at 0 the
 * pulses repeat until stopped; a positive counter is the number of pulses left, and the pulsing
 * stops by itself when it reaches 0.
 */
using UnityEngine;

namespace SolvoTix
{
	public class CScaleAnimationComponent : MonoBehaviour
	{
		#region Fields
		/// <summary>
		/// Pulses left; 0 pulses until StopPulse or StopPulseInstant.
		/// </summary>
		public int counter;

		[SerializeField]
		[Tooltip("Scale at the top of a pulse, relative to the rest scale.")]
		private float pulseScale = 1.15f;

		[SerializeField]
		[Tooltip("Seconds of one pulse (up and down).")]
		private float pulseDuration = 0.6f;

		private bool pulsing;
		private bool stopRequested;
		private float phase;
		private Vector3 restScale = Vector3.one;
		#endregion

		#region Unity Methods
		private void Update()
		{
			if (!this.pulsing)
			{
				return;
			}

			this.phase += Time.unscaledDeltaTime / Mathf.Max(this.pulseDuration, 0.0001f);
			if (this.phase >= 1f)
			{
				this.phase -= Mathf.Floor(this.phase);
				if (this.counter > 0)
				{
					this.counter--;
					if (this.counter == 0)
					{
						this.stopRequested = true;
					}
				}
				if (this.stopRequested)
				{
					this.StopPulseInstant();
					return;
				}
			}

			float tmpFactor = 1f + (this.pulseScale - 1f) * Mathf.Sin(this.phase * Mathf.PI);
			this.transform.localScale = this.restScale * tmpFactor;
		}

		private void OnDisable()
		{
			// A disabled object gets no Update, so it is put back to rest rather than left mid-pulse.
			if (this.pulsing)
			{
				this.StopPulseInstant();
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Starts pulsing from the current scale; a pulse already running just goes on.
		/// </summary>
		public void StartPulse()
		{
			if (!this.pulsing)
			{
				this.restScale = this.transform.localScale;
				this.phase = 0f;
				this.pulsing = true;
			}
			this.stopRequested = false;
		}

		/// <summary>
		/// Lets the running pulse come back to the rest scale and then stops. pResetCounter also
		/// drops the pulses left.
		/// </summary>
		public void StopPulse(bool pResetCounter = false)
		{
			if (pResetCounter)
			{
				this.counter = 0;
			}
			if (this.pulsing)
			{
				this.stopRequested = true;
			}
		}

		/// <summary>
		/// Stops at once and puts the scale back to rest.
		/// </summary>
		public void StopPulseInstant()
		{
			if (this.pulsing)
			{
				this.transform.localScale = this.restScale;
			}
			this.pulsing = false;
			this.stopRequested = false;
			this.phase = 0f;
			this.counter = 0;
		}

		/// <summary>
		/// True while pulsing and no stop is pending.
		/// </summary>
		public bool ActivatedPulse()
		{
			return this.pulsing && !this.stopRequested;
		}
		#endregion
	}
}
