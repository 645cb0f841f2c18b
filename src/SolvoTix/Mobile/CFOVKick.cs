/*
 * Widens the camera's field of view when the player starts running and narrows it back when he
 * stops: FOVKickUp raises it by up to FOVIncrease degrees over TimeToIncrease seconds along
 * IncreaseCurve, FOVKickDown brings it back to the original over TimeToDecrease seconds.
 */
using System;
using System.Collections;
using UnityEngine;

namespace SolvoTix.Mobile
{
	[Serializable]
	public class CFOVKick
	{
		#region Fields
		public Camera Camera;
		public float FOVIncrease = 3f;
		public float TimeToIncrease = 1f;
		public float TimeToDecrease = 1f;
		public AnimationCurve IncreaseCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);

		private float originalFov;
		/// <summary>
		/// Progress of the kick, 0 (original view) to 1 (full kick).
		/// </summary>
		private float progress;
		#endregion

		#region Constructors
		public CFOVKick() { }
		#endregion

		#region Public Methods
		public void Setup(Camera pCamera)
		{
			this.Camera = pCamera;
			this.originalFov = pCamera != null ? pCamera.fieldOfView : 60f;
			this.progress = 0f;
		}

		public IEnumerator FOVKickUp()
		{
			while (this.progress < 1f)
			{
				this.progress = Mathf.Min(1f, this.progress + Time.deltaTime / Mathf.Max(this.TimeToIncrease, 0.0001f));
				this.Apply();
				yield return null;
			}
		}

		public IEnumerator FOVKickDown()
		{
			while (this.progress > 0f)
			{
				this.progress = Mathf.Max(0f, this.progress - Time.deltaTime / Mathf.Max(this.TimeToDecrease, 0.0001f));
				this.Apply();
				yield return null;
			}
		}
		#endregion

		#region Private Methods
		private void Apply()
		{
			if (this.Camera == null)
			{
				return;
			}
			float tmpCurve = this.IncreaseCurve != null ? this.IncreaseCurve.Evaluate(this.progress) : this.progress;
			this.Camera.fieldOfView = this.originalFov + tmpCurve * this.FOVIncrease;
		}
		#endregion
	}
}
