/*
 * Red pain vignette over the camera view. HudDamageApply adds the relative damage to the screen
 * edge facing the damage source, seen from the active camera (front, right, back or left; all four
 * when the source is unknown), and every edge fades back to clear at fadeSpeed per second. Each
 * edge image shows its pain as the alpha of its colour, up to maxAlpha.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SolvoTix
{
	public class CPainHudBase : CExtendedMonoBehaviour
	{
		#region Constants
		private const int EDGE_COUNT = 4;
		#endregion

		#region Fields
		[SerializeField]
		[Tooltip("Vignette images of the front, right, back and left edges, in that order. Optional.")]
		private Image[] edgeImages = new Image[EDGE_COUNT];

		[SerializeField]
		[Tooltip("Pain lost per second.")]
		private float fadeSpeed = 1f;

		[SerializeField]
		[Tooltip("Highest alpha of an edge image.")]
		private float maxAlpha = 0.8f;

		private readonly float[] pain = new float[EDGE_COUNT];
		#endregion

		#region Unity Methods
		protected void Awake()
		{
			for (int i = 0; i < EDGE_COUNT; i++)
			{
				this.pain[i] = 0f;
			}
			this.RefreshImages();
		}

		private void Update()
		{
			bool tmpChanged = false;
			float tmpStep = this.fadeSpeed * Time.deltaTime;
			for (int i = 0; i < EDGE_COUNT; i++)
			{
				if (this.pain[i] > 0f)
				{
					this.pain[i] = Mathf.Max(0f, this.pain[i] - tmpStep);
					tmpChanged = true;
				}
			}
			if (tmpChanged)
			{
				this.RefreshImages();
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Shows pain of pRelativeDamage (damage / 100) on the edge toward pSource.
		/// </summary>
		public void HudDamageApply(Transform pSource, float pRelativeDamage)
		{
			if (pRelativeDamage <= 0f)
			{
				return;
			}
			Transform tmpCamera = this.GetActiveCamera();
			if (pSource == null || tmpCamera == null)
			{
				for (int i = 0; i < EDGE_COUNT; i++)
				{
					this.pain[i] = Mathf.Clamp01(this.pain[i] + pRelativeDamage);
				}
			}
			else
			{
				this.pain[this.GetEdge(tmpCamera, pSource.position)] += pRelativeDamage;
				for (int i = 0; i < EDGE_COUNT; i++)
				{
					this.pain[i] = Mathf.Clamp01(this.pain[i]);
				}
			}
			this.RefreshImages();
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// The camera the player looks through.
		/// </summary>
		protected virtual Transform GetActiveCamera()
		{
			return Camera.main != null ? Camera.main.transform : this.transform;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// 0 front, 1 right, 2 back, 3 left, from the angle between the camera's forward and the
		/// source on the ground plane.
		/// </summary>
		private int GetEdge(Transform pCamera, Vector3 pSourcePosition)
		{
			Vector3 tmpToSource = pSourcePosition - pCamera.position;
			Vector3 tmpForward = pCamera.forward;
			float tmpAngle = Mathf.Atan2(tmpToSource.x, tmpToSource.z) * Mathf.Rad2Deg - Mathf.Atan2(tmpForward.x, tmpForward.z) * Mathf.Rad2Deg;
			tmpAngle = Mathf.Repeat(tmpAngle + 45f, 360f);
			return Mathf.Clamp((int)(tmpAngle / 90f), 0, EDGE_COUNT - 1);
		}

		private void RefreshImages()
		{
			if (this.edgeImages == null)
			{
				return;
			}
			for (int i = 0; i < this.edgeImages.Length && i < EDGE_COUNT; i++)
			{
				Image tmpImage = this.edgeImages[i];
				if (tmpImage == null)
				{
					continue;
				}
				Color tmpColor = tmpImage.color;
				tmpColor.a = this.pain[i] * this.maxAlpha;
				tmpImage.color = tmpColor;
				tmpImage.enabled = this.pain[i] > 0f;
			}
		}
		#endregion
	}
}
