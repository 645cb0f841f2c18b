/*
 * Loads and shows rewarded videos through the shared RewardBasedVideoAd instance and reports each
 * outcome, together with the source passed to ShowRewardedVideo. The ad callbacks only set flags,
 * and Update reads those flags on a later frame and raises the public events from there. A failure
 * raises OnRewardVideoFailed and schedules a reload twenty seconds later. A close raises either
 * the rewarded or the closed event, clears the flags and loads the next video at once.
 * rewardVideoVisible is set when a video is shown and cleared by the internal handlers for each
 * outcome.
 */
using System;
using GoogleMobileAds.Api;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller 
{
	public class AdMobRewarded : MonoBehaviour, IRewardedService
	{
		private const string rewardedAdUnitId = "ca-app-pub-0000000000000000/0000000003";

		public enum AdProvider
		{
			AdMob
		}

		public event Action<AdProvider, RewardedVideoSource> OnRewardVideoFailed;
		public event Action<AdProvider, RewardedVideoSource> OnRewardVideoRewarded;
		public event Action<AdProvider, RewardedVideoSource> OnRewardVideoClosed;

		public bool rewardVideoVisible { get; private set; }

		RewardBasedVideoAd rewardBasedVideoAd;
		RewardedVideoSource rewardedVideoSource;

		[NonSerialized] public bool rewardBasedEventHandlersSet = false;

		bool rewardedVideoStarted;
		bool rewardedVideoFailed;
		bool rewardedVideoRewarded;
		bool rewardedVideoClosed;

		public void Awake()
		{
			rewardVideoVisible = false;
			// Subscribing here means a failure always clears rewardVideoVisible, even when no
			// outside listener is attached.
			OnRewardVideoFailed += InternalOnVideoFailed;
			PrepareRewardedAd();
		}
		
		private void Update()
		{
			if (rewardedVideoStarted)
			{
				rewardedVideoStarted = false;
			}

			if (rewardedVideoFailed)
			{
				rewardedVideoFailed = false;
				
				if (OnRewardVideoFailed != null)
				{
					OnRewardVideoFailed(AdProvider.AdMob, rewardedVideoSource);
				}

				// Delay fail because normally it's an instant failure
				LeanTween.delayedCall(20, PrepareRewardedAd);
			}

			// The rewarded flag is not cleared here; it stays set until the close branch reads it
			// to choose which event to raise.
			if (rewardedVideoRewarded)
			{
				InternalOnVideoRewarded(AdProvider.AdMob, rewardedVideoSource);
			}

			if (rewardedVideoClosed)
			{
				// For example, if a reward arrives and then a close, only OnRewardVideoRewarded is
				// raised; if a close arrives with no reward, only OnRewardVideoClosed is raised.
				if (rewardedVideoRewarded)
				{
					if (OnRewardVideoRewarded != null)
					{
						OnRewardVideoRewarded(AdProvider.AdMob, rewardedVideoSource);
					}
				}
				else
				{
					if (OnRewardVideoClosed != null)
					{
						OnRewardVideoClosed(AdProvider.AdMob, rewardedVideoSource);
					}
				}
				
				// Both flags are cleared before the reload, so the next video starts with no
				// leftover outcome.
				rewardedVideoRewarded = false;
				rewardedVideoClosed = false;

				InternalOnVideoClosed(AdProvider.AdMob, rewardedVideoSource);
				PrepareRewardedAd();
			}
		}

		private void OnDestroy()
		{
			OnRewardVideoFailed -= InternalOnVideoFailed;
			
			// Setting the events to null drops every outside listener, so none of them is called
			// after the component is destroyed.
			OnRewardVideoFailed = null;
			OnRewardVideoRewarded = null;
			OnRewardVideoClosed = null;
			
			if (rewardBasedVideoAd != null && rewardBasedEventHandlersSet)
			{
				rewardBasedVideoAd.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
				rewardBasedVideoAd.OnAdClosed -= HandleRewardBasedVideoClosed;
				rewardBasedVideoAd.OnAdStarted -= HandleRewardBasedVideoStarted;
				rewardBasedVideoAd.OnAdRewarded -= HandleRewardBasedVideoRewarded;
				rewardBasedEventHandlersSet = false;
			}
			
			rewardBasedVideoAd = null;
		}
		
		/// <summary>
		/// Request an AdMob Video
		/// Prepares the Rewarded Ad
		/// Keeps only 1 event handler per event
		/// </summary>
		public void PrepareRewardedAd()
		{
			// The instance is fetched once and then reused on every later reload.
			if (rewardBasedVideoAd == null)
			{
				rewardBasedVideoAd = RewardBasedVideoAd.Instance;
			}

			// This method runs again after every close and failure, and the flag stops handlers
			// from piling up on the shared instance.
			if (!rewardBasedEventHandlersSet)
			{
				rewardBasedVideoAd.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
				rewardBasedVideoAd.OnAdClosed += HandleRewardBasedVideoClosed;
				rewardBasedVideoAd.OnAdStarted += HandleRewardBasedVideoStarted;
				rewardBasedVideoAd.OnAdRewarded += HandleRewardBasedVideoRewarded;

				rewardBasedEventHandlersSet = true;
			}

			AdRequest request = CreateAdRequest();
			rewardBasedVideoAd.LoadAd(request, rewardedAdUnitId);
		}

		/// <summary>
		/// Returns true if rewarded video is loaded.
		/// </summary>
		public bool IsRewardedVideoAvailable()
		{
			if (rewardBasedVideoAd == null)
			{
				return false;
			}

			return rewardBasedVideoAd.IsLoaded();
		}

		/// <summary>
		/// Shows the rewarded video.
		/// </summary>
		public bool ShowRewardedVideo(RewardedVideoSource source)
		{
			bool result = false;

			// The source is stored before the load check, so it changes even when no video is
			// shown.
			rewardedVideoSource = source;

			// Returns false without showing anything when no video is loaded.
			if (rewardBasedVideoAd.IsLoaded())
			{
				CSingleton<CGoogleAnalyticsZK>.Instance.LogAdImpressionRewardedVideo(source.ToString());

				rewardBasedVideoAd.Show();
				
				rewardVideoVisible = true;
				
				result = true;
			}
			
			return result;
		}

		

		private AdRequest CreateAdRequest()
		{
			return new AdRequest.Builder().Build();
		}

		/// <summary>
		/// These handlers only record flags; all reactions happen in Update.
		/// </summary>
		private void HandleRewardBasedVideoStarted(object sender, EventArgs e)
		{
			rewardedVideoStarted = true;
        }
		
		private void HandleRewardBasedVideoRewarded(object sender, Reward e)
		{
            rewardedVideoRewarded = true;
		}

		private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs e)
		{
            rewardedVideoFailed = true;
		}

		private void HandleRewardBasedVideoClosed(object sender, EventArgs e)
		{
			rewardedVideoClosed = true;
			rewardVideoVisible = false;
        }
		
		private void InternalOnVideoFailed(AdProvider provider, RewardedVideoSource source)
		{
			rewardVideoVisible = false;
		}
		
		private void InternalOnVideoRewarded(AdProvider provider, RewardedVideoSource source)
		{
			rewardVideoVisible = false;
		}
		
		private void InternalOnVideoClosed(AdProvider provider, RewardedVideoSource source)
		{
			rewardVideoVisible = false;
		}
	}
}
