// Stand-in for Google Mobile Ads (GoogleMobileAds.Api 3.x): a banner; every load succeeds and nothing is drawn.
using System;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// A banner ad. Loading succeeds at once and raises OnAdLoaded; Show/Hide only keep the visibility.
	/// </summary>
	public class BannerView
	{
		#region Events

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;

		#endregion

		#region Properties

		public string AdUnitId { get; private set; }

		public AdSize Size { get; private set; }

		public AdPosition Position { get; private set; }

		/// <summary>
		/// True when an ad was loaded into the banner.
		/// </summary>
		public bool IsLoaded { get; private set; }

		/// <summary>
		/// True while the banner is shown.
		/// </summary>
		public bool IsVisible { get; private set; }

		#endregion

		public BannerView(string pAdUnitId, AdSize pAdSize, AdPosition pPosition)
		{
			this.AdUnitId = pAdUnitId;
			this.Size = pAdSize;
			this.Position = pPosition;
			// As with the SDK, a new banner is shown as soon as it is loaded, unless Hide is called.
			this.IsVisible = true;
		}

		public void LoadAd(AdRequest pRequest)
		{
			if (pRequest == null)
			{
				if (this.OnAdFailedToLoad != null)
				{
					this.OnAdFailedToLoad(this, new AdFailedToLoadEventArgs() { Message = "Invalid request" });
				}
				return;
			}

			this.IsLoaded = true;
			if (this.OnAdLoaded != null)
			{
				this.OnAdLoaded(this, EventArgs.Empty);
			}
		}

		public void Hide()
		{
			this.IsVisible = false;
		}
	}
}
