// Stand-in for Google Mobile Ads (GoogleMobileAds.Api 3.x): the process-wide rewarded video; loads succeed, a show is watched to the end.
using System;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// The rewarded video ad, one per process. LoadAd succeeds at once; Show of a loaded
	/// video raises, in the SDK's order, OnAdStarted, OnAdRewarded and OnAdClosed.
	/// </summary>
	public class RewardBasedVideoAd
	{
		#region Singleton

		private static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();

		public static RewardBasedVideoAd Instance
		{
			get
			{
				return instance;
			}
		}

		#endregion

		#region Events

		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;

		#endregion

		private readonly object sync = new object();
		private bool loaded;

		/// <summary>
		/// The ad unit of the last request.
		/// </summary>
		public string AdUnitId { get; private set; }

		private RewardBasedVideoAd()
		{
		}

		public void LoadAd(AdRequest pRequest, string pAdUnitId)
		{
			if (pRequest == null || string.IsNullOrEmpty(pAdUnitId))
			{
				if (this.OnAdFailedToLoad != null)
				{
					this.OnAdFailedToLoad(this, new AdFailedToLoadEventArgs() { Message = "Invalid request" });
				}
				return;
			}

			lock (this.sync)
			{
				this.AdUnitId = pAdUnitId;
				this.loaded = true;
			}
		}

		public bool IsLoaded()
		{
			lock (this.sync)
			{
				return this.loaded;
			}
		}

		/// <summary>
		/// Plays the loaded video to the end; showing a video that is not ready does nothing.
		/// </summary>
		public void Show()
		{
			lock (this.sync)
			{
				if (this.loaded == false)
				{
					UnityEngine.Debug.LogWarning("Rewarded video ad is not ready to be shown.");
					return;
				}
				this.loaded = false;
			}

			if (this.OnAdStarted != null)
			{
				this.OnAdStarted(this, EventArgs.Empty);
			}
			if (this.OnAdRewarded != null)
			{
				this.OnAdRewarded(this, new Reward() { Type = "Reward", Amount = 1 });
			}
			if (this.OnAdClosed != null)
			{
				this.OnAdClosed(this, EventArgs.Empty);
			}
		}
	}
}
