// Stand-in for Google Mobile Ads (GoogleMobileAds.Api 3.x): the event arguments of the ad events.
using System;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Argument of OnAdFailedToLoad.
	/// </summary>
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	/// <summary>
	/// What a rewarded video grants when it was watched to the end (argument of OnAdRewarded).
	/// </summary>
	public class Reward : EventArgs
	{
		public string Type { get; set; }

		public double Amount { get; set; }
	}
}
