// Stand-in for Google Mobile Ads (GoogleMobileAds.Api 3.x): a full-screen ad; loads succeed, a show opens and closes at once.
using System;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// A full-screen interstitial ad. LoadAd succeeds at once; Show of a loaded ad raises
	/// OnAdClosed, after which the ad is used up and must be loaded again.
	/// </summary>
	public class InterstitialAd
	{
		#region Events

		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;

		#endregion

		private bool loaded;
		private bool destroyed;

		public string AdUnitId { get; private set; }

		public InterstitialAd(string pAdUnitId)
		{
			this.AdUnitId = pAdUnitId;
		}

		public void LoadAd(AdRequest pRequest)
		{
			if (pRequest == null || this.destroyed)
			{
				if (this.OnAdFailedToLoad != null)
				{
					this.OnAdFailedToLoad(this, new AdFailedToLoadEventArgs() { Message = this.destroyed ? "Ad destroyed" : "Invalid request" });
				}
				return;
			}

			this.loaded = true;
		}

		public bool IsLoaded()
		{
			return this.loaded;
		}

		/// <summary>
		/// Shows the ad if it is loaded; as with the SDK, showing an ad that is not ready does nothing.
		/// </summary>
		public void Show()
		{
			if (this.loaded == false)
			{
				UnityEngine.Debug.LogWarning("Interstitial ad is not ready to be shown.");
				return;
			}

			this.loaded = false;
			if (this.OnAdClosed != null)
			{
				this.OnAdClosed(this, EventArgs.Empty);
			}
		}

		public void Destroy()
		{
			this.loaded = false;
			this.destroyed = true;
		}
	}
}
