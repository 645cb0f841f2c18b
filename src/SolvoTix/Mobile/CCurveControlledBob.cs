/*
 * Head bob of the walking player: DoHeadBob moves along Bobcurve at a rate of speed over
 * bobBaseInterval and returns the camera's local position offset from its rest position by the
 * curve, HorizontalBobRange sideways and VerticalBobRange up and down (the vertical cycle runs
 * VerticaltoHorizontalRatio times as fast).
 */
using System;
using UnityEngine;

namespace SolvoTix.Mobile
{
	[Serializable]
	public class CCurveControlledBob
	{
		#region Fields
		public float HorizontalBobRange = 0.1f;
		public float VerticalBobRange = 0.1f;
		public AnimationCurve Bobcurve = new AnimationCurve(
			new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f),
			new Keyframe(1.5f, -1f), new Keyframe(2f, 0f));
		public float VerticaltoHorizontalRatio = 2f;

		private float cyclePositionX;
		private float cyclePositionY;
		private float bobBaseInterval = 1f;
		private Vector3 originalCameraPosition;
		private float curveLength = 2f;
		#endregion

		#region Constructors
		public CCurveControlledBob() { }
		#endregion

		#region Public Methods
		public void Setup(Camera pCamera, float pBobBaseInterval)
		{
			this.bobBaseInterval = pBobBaseInterval > 0f ? pBobBaseInterval : 1f;
			this.originalCameraPosition = pCamera != null ? pCamera.transform.localPosition : Vector3.zero;
			this.curveLength = this.Bobcurve != null && this.Bobcurve.length > 0 ? this.Bobcurve[this.Bobcurve.length - 1].time : 0f;
			this.cyclePositionX = 0f;
			this.cyclePositionY = 0f;
		}

		public Vector3 DoHeadBob(float pSpeed)
		{
			if (this.curveLength <= 0f)
			{
				return this.originalCameraPosition;
			}
			float tmpX = this.originalCameraPosition.x + this.Bobcurve.Evaluate(this.cyclePositionX) * this.HorizontalBobRange;
			float tmpY = this.originalCameraPosition.y + this.Bobcurve.Evaluate(this.cyclePositionY) * this.VerticalBobRange;

			float tmpStep = pSpeed * Time.deltaTime / this.bobBaseInterval;
			this.cyclePositionX = Mathf.Repeat(this.cyclePositionX + tmpStep, this.curveLength);
			this.cyclePositionY = Mathf.Repeat(this.cyclePositionY + tmpStep * this.VerticaltoHorizontalRatio, this.curveLength);

			return new Vector3(tmpX, tmpY, this.originalCameraPosition.z);
		}
		#endregion
	}
}
