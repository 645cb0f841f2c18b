/*
 * Holds the crosshair looks (CCrosshairBase children) and the recoil of the weapon in hand. Each
 * shot adds an impulse; the recoil climbs toward it at increaseSpeed per second, never above
 * maxRecoil, and falls back to zero at decreseSpeed per second once the impulses are used up. The
 * active look is opened by the minimum spread plus the recoil.
 */
using UnityEngine;

namespace SolvoTix
{
	public class CCrosshairController : MonoBehaviour
	{
		#region Fields
		[SerializeField]
		[Tooltip("Highest recoil the impulses can build up.")]
		protected float maxRecoil = 10f;

		[SerializeField]
		[Tooltip("Recoil lost per second.")]
		protected float decreseSpeed = 5f;

		[SerializeField]
		[Tooltip("Recoil gained per second while impulses are pending; 0 or less gains them at once.")]
		protected float increaseSpeed = 50f;

		[SerializeField]
		[Tooltip("Crosshair looks. Optional: empty means all CCrosshairBase children.")]
		private CCrosshairBase[] crosshairs;

		private CCrosshairBase activeCrosshair;
		private bool crosshairVisible = true;
		private float minimumSpread;
		private float recoil;
		private float pendingImpulse;
		#endregion

		#region Unity Methods
		protected virtual void Update()
		{
			float tmpDelta = Time.deltaTime;
			if (this.pendingImpulse > 0f)
			{
				float tmpStep = this.increaseSpeed > 0f ? Mathf.Min(this.pendingImpulse, this.increaseSpeed * tmpDelta) : this.pendingImpulse;
				this.pendingImpulse -= tmpStep;
				this.recoil = Mathf.Min(this.recoil + tmpStep, this.maxRecoil);
				if (this.recoil >= this.maxRecoil)
				{
					this.pendingImpulse = 0f;
				}
			}
			else if (this.recoil > 0f)
			{
				this.recoil = Mathf.Max(0f, this.recoil - this.decreseSpeed * tmpDelta);
			}
			this.RefreshSpread();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Shows the crosshair of pCrosshairType and hides the others.
		/// </summary>
		public void EnableCrosshair(int pCrosshairType)
		{
			CCrosshairBase[] tmpCrosshairs = this.GetCrosshairs();
			this.activeCrosshair = null;
			for (int i = 0; i < tmpCrosshairs.Length; i++)
			{
				bool tmpActive = tmpCrosshairs[i].GetCrosshairType() == pCrosshairType;
				if (tmpActive && this.activeCrosshair == null)
				{
					this.activeCrosshair = tmpCrosshairs[i];
				}
				tmpCrosshairs[i].gameObject.SetActive(tmpActive && this.crosshairVisible);
			}
			this.RefreshSpread();
		}

		/// <summary>
		/// The smallest spread the crosshair shows, without recoil.
		/// </summary>
		public void SetMinimumSpread(float pSpread)
		{
			this.minimumSpread = Mathf.Max(0f, pSpread);
			this.RefreshSpread();
		}

		/// <summary>
		/// Adds pPulse to the recoil to build up and returns the recoil now; AddImpulse(0) only reads it.
		/// </summary>
		public float AddImpulse(float pPulse)
		{
			if (pPulse > 0f)
			{
				this.pendingImpulse = Mathf.Min(this.pendingImpulse + pPulse, Mathf.Max(0f, this.maxRecoil - this.recoil));
				if (this.increaseSpeed <= 0f)
				{
					this.recoil = Mathf.Min(this.recoil + this.pendingImpulse, this.maxRecoil);
					this.pendingImpulse = 0f;
				}
			}
			return this.recoil;
		}

		/// <summary>
		/// The spread of the crosshair look of pCrosshairType, or null when there is none.
		/// </summary>
		public float? GetCrosshairSpread(int pCrosshairType)
		{
			CCrosshairBase[] tmpCrosshairs = this.GetCrosshairs();
			for (int i = 0; i < tmpCrosshairs.Length; i++)
			{
				if (tmpCrosshairs[i].GetCrosshairType() == pCrosshairType)
				{
					return tmpCrosshairs[i].Spread;
				}
			}
			return null;
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Shows or hides the active crosshair.
		/// </summary>
		protected void SetCrossharActive(bool pActive)
		{
			this.crosshairVisible = pActive;
			if (this.activeCrosshair != null)
			{
				this.activeCrosshair.gameObject.SetActive(pActive);
			}
		}
		#endregion

		#region Private Methods
		private CCrosshairBase[] GetCrosshairs()
		{
			if (this.crosshairs == null || this.crosshairs.Length == 0)
			{
				this.crosshairs = this.GetComponentsInChildren<CCrosshairBase>(true);
			}
			return this.crosshairs;
		}

		private void RefreshSpread()
		{
			if (this.activeCrosshair != null)
			{
				this.activeCrosshair.ShowSpread(this.minimumSpread + this.recoil);
			}
		}
		#endregion
	}
}
