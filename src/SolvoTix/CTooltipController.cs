/*
 * Shows short HUD messages one after another: AddTooltip queues a text with the seconds it stays
 * on screen, and the queue is shown in order in tooltipText, under tooltipPanel, which is active
 * only while a message is showing. Time is unscaled, so messages also run out while the game is
 * paused.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoTix
{
	public class CTooltipController : MonoBehaviour
	{
		#region Nested Types
		private struct STooltip
		{
			public string text;
			public float duration;
		}
		#endregion

		#region Fields
		[SerializeField]
		[Tooltip("Object shown while a tooltip is on screen. Optional.")]
		private GameObject tooltipPanel;

		[SerializeField]
		[Tooltip("Text of the tooltip. Optional.")]
		private Text tooltipText;

		private readonly Queue<STooltip> queue = new Queue<STooltip>();
		private bool showing;
		private float timeLeft;
		#endregion

		#region Unity Methods
		private void Awake()
		{
			this.SetPanelActive(false);
		}

		private void Update()
		{
			if (this.showing)
			{
				this.timeLeft -= Time.unscaledDeltaTime;
				if (this.timeLeft > 0f)
				{
					return;
				}
				this.Hide();
			}
			if (this.queue.Count > 0)
			{
				this.Show(this.queue.Dequeue());
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Queues pText to be shown for pDurationSeconds; with nothing on screen it shows at once.
		/// </summary>
		public void AddTooltip(string pText, float pDurationSeconds)
		{
			STooltip tmpTooltip = new STooltip { text = pText, duration = pDurationSeconds };
			if (this.showing || this.queue.Count > 0)
			{
				this.queue.Enqueue(tmpTooltip);
			}
			else
			{
				this.Show(tmpTooltip);
			}
		}
		#endregion

		#region Private Methods
		private void Show(STooltip pTooltip)
		{
			this.showing = true;
			this.timeLeft = pTooltip.duration;
			if (this.tooltipText != null)
			{
				this.tooltipText.text = pTooltip.text;
			}
			this.SetPanelActive(true);
		}

		private void Hide()
		{
			this.showing = false;
			this.SetPanelActive(false);
		}

		private void SetPanelActive(bool pActive)
		{
			if (this.tooltipPanel != null && this.tooltipPanel != this.gameObject)
			{
				this.tooltipPanel.SetActive(pActive);
			}
		}
		#endregion
	}
}
