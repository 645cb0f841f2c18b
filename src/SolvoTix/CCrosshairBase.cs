/*
 * One crosshair look. The game subclass names its type; the controller switches the crosshairs by
 * that type and opens the active one by the current spread.
 */
using System;
using UnityEngine;

namespace SolvoTix
{
	public abstract class CCrosshairBase : MonoBehaviour
	{
		#region Fields
		[SerializeField]
		[Tooltip("Spread of this crosshair look; weapons scale their visual recoil by it.")]
		private float spread = 1f;

		private Vector3 restScale = Vector3.one;
		private bool restScaleRead;
		#endregion

		#region Properties
		/// <summary>
		/// Spread of this crosshair look.
		/// </summary>
		internal float Spread
		{
			get { return this.spread; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Id of this crosshair in the game's crosshair enum.
		/// </summary>
		public abstract int GetCrosshairType();

		/// <summary>
		/// The game's crosshair enum type, for showing the id by name.
		/// </summary>
		public abstract Type GetCrosshairEnumType();
		#endregion

		#region Internal Methods
		/// <summary>
		/// Opens the crosshair by pSpread: its scale grows from the rest scale by that amount.
		/// </summary>
		internal void ShowSpread(float pSpread)
		{
			if (!this.restScaleRead)
			{
				this.restScale = this.transform.localScale;
				this.restScaleRead = true;
			}
			this.transform.localScale = this.restScale * (1f + Mathf.Max(0f, pSpread));
		}
		#endregion
	}
}
