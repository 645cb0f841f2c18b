/*
 * Shows full-screen interstitial ads and keeps a bottom banner size worked out from the screen.
 * Screen dpi is clamped once at construction and used both to turn the screen size into
 * density-independent banner units and to turn those units back into pixels. ShowInterestitialAd
 * runs a coroutine on the game's ad controller: it shows the ad, waits until the closed or failed
 * callback clears interestitialVisible, loads a fresh ad and then tells the controller. The same
 * flag lets other coroutines wait for the ad to close. CreateInterstitialAd must run before the
 * first show so that an ad instance exists.
 */
using System;
using System.Collections;
using GoogleMobileAds.Api;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	public class AdMob : IInterstitialService, IBannerService
	{
		private const string bannerAdUnitId = "ca-app-pub-0000000000000000/0000000001";
		private const string interstitialAdUnitId = "ca-app-pub-0000000000000000/0000000002";

		private BannerView banner;
		private InterstitialAd interstitial;

		public bool isLoadedInterestitial
		{
			get
			{
				return interstitial != null && interstitial.IsLoaded();
			}
		}

		public bool interestitialVisible{ get; private set; }

		public bool bannerVisible{ get; private set; }

		public Action onCloseActionInterestitial { get; set; }

		// Calculated Admob Ad size
		private readonly AdSize adMobBannerSize;

		// Calculated screen dpi
		private readonly float dpi;

		public bool loadBannerSuccesfull = false;
		public bool playerAwareOfBanner = false;

		public AdMob()
		{
			// Clamping keeps dpi between 25 and 1000, so a zero or extreme Screen.dpi cannot cause
			// a divide by zero or an absurd size in the math below.
			dpi = Mathf.Clamp(Screen.dpi, 25, 1000);
			interestitialVisible = false;
			bannerVisible = false;
			adMobBannerSize = CalculateAdSize();
		}

		public AdSize BannerSizeDp
		{
			get
			{
				return adMobBannerSize;
			}
		}

		public Vector2 BannerSizePx
		{
			get
			{
				// Turns dp back into pixels at 160 dp per inch; for example, a 360 by 72 dp banner
				// at 480 dpi becomes 1080 by 216 pixels.
				return new Vector2(adMobBannerSize.Width * dpi / 160f, adMobBannerSize.Height * dpi / 160f);
			}
		}

		private AdSize CalculateAdSize()
		{
			// Screen pixels divided by dpi gives inches, and times 160 gives dp; for example, 1080
			// pixels at 480 dpi is 360 dp.
			int width = (int)(Screen.width * 160 / dpi);
			// Height is 18 dp per inch of screen height; for example, 1920 pixels at 480 dpi is 4
			// inches, which gives 72 dp.
			int height = (int)(18f * (Screen.height / dpi));
			return new AdSize(width, height);
		}

		public AdRequest CreateAdRequest()
		{
			return new AdRequest.Builder().Build();
		}

		public void ShowBanner(bool reCreateBanner, bool commingFromGame)
		{

		}

		public void HideBanner()
		{

		}

		public void CreateBanner()
		{
		}

		private void CreateBanner(AdSize pSize)
		{
			// The view and its handlers are created only once, so later calls just request a new
			// ad on the same view and never add handlers twice.
			if (this.banner == null)
			{
				this.banner = new BannerView(bannerAdUnitId, pSize, AdPosition.Bottom);

				this.banner.OnAdFailedToLoad += this.OnBannerFailedToLoad;
				this.banner.OnAdLoaded += this.OnBannerLoaded;
				this.banner.OnAdClosed += this.OnBannerClosed;
			}

			AdRequest request = this.CreateAdRequest();
			this.banner.LoadAd(request);
			
			//Keeps is hidden until we want to show it
			this.banner.Hide();
		}
		
		
		private void OnBannerLoaded(object sender, EventArgs e)
		{
			loadBannerSuccesfull = true;
		}

		void OnBannerFailedToLoad(object sender, AdFailedToLoadEventArgs e)
		{
			loadBannerSuccesfull = false;
			bannerVisible = false;
		}
		
		
		void OnBannerClosed(object sender, EventArgs e)
		{
			bannerVisible = false;
		}
		

		public void DestroyBanner()
		{

		}

		#region Interstitial

		public void ShowInterestitialAd()
		{
			CSingleton<CZombieKiller>.Instance.adController.StartCoroutine(ShowInterestitialAdCoroutine());
		}

		IEnumerator ShowInterestitialAdCoroutine()
		{
			interestitialVisible = true;

			CSingleton<CGoogleAnalyticsZK>.Instance.LogAdImpressionInterestial("Admob");
			interstitial.Show();
			// Only the closed or failed-to-load callbacks clear this flag, so the coroutine checks
			// it once per frame until one of them fires.
			while (interestitialVisible)
			{
				yield return null;
			}

			//Recreate Ad!
			CreateInterstitialAd();

			// The controller is told only after the ad has closed and the next one has been
			// requested.
			CSingleton<CZombieKiller>.Instance.adController.OnInterestitialAdShown();
		}

		public void CreateInterstitialAd()
		{
			// Unsubscribing before Destroy stops the old ad from calling back into this object
			// after it has been replaced.
			if (interstitial != null)
			{
				interstitial.OnAdFailedToLoad -= OnInterstitialAdFailedToLoad;
				interstitial.OnAdClosed -= OnInterstitialAdClosed;
				interstitial.Destroy();
			}
			interstitial = new InterstitialAd(interstitialAdUnitId);

			interstitial.OnAdFailedToLoad += OnInterstitialAdFailedToLoad;
			interstitial.OnAdClosed += OnInterstitialAdClosed;

			AdRequest request = CreateAdRequest();
			interstitial.LoadAd(request);
		}

		public IEnumerator WaitForInterstitialToClose()
		{
			// With no ad created there is nothing to wait for, so the method returns at once.
			if (interstitial == null)
				yield break;

			while (interestitialVisible)
			{
				yield return null;
			}
		}


		void OnInterstitialAdClosed(object sender, EventArgs e)
		{
			interestitialVisible = false;

			if (onCloseActionInterestitial != null)
				onCloseActionInterestitial();
		}

		/// <summary>
		/// A failed load is handled like a close, so waiting coroutines and the close action are
		/// not left hanging.
		/// </summary>
		void OnInterstitialAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
		{
			interestitialVisible = false;

			if (onCloseActionInterestitial != null)
				onCloseActionInterestitial();
		}

		#endregion
	}
}
