/*
 * Gates AdMob banner, interstitial and rewarded-video display on the game's ad settings, the debug
 * no-ads switch and the player's day. Awake creates the AdMob wrapper, finds the rewarded
 * component on the same object, and starts loading one interstitial and the banner. Nothing is
 * timed until Init sets initialized. Update then adds up unscaled time and opens the interstitial
 * window once the configured minimum gap has passed. ShowInterestitialAd starts a coroutine that
 * waits for the interstitial to load, shows it, and then closes the window and restarts the gap.
 */
using System.Collections;
using UnityEngine;

namespace ZombieKiller
{
	public class CAdController : MonoBehaviour
  {
    [System.NonSerialized]
    public AdMob adMob;
    [System.NonSerialized]
    public AdMobRewarded adMobRewarded;
    [System.NonSerialized]
    public bool initialized = false;
    [System.NonSerialized]
    public bool canShowBannerOnUpdate = true;

    /// <summary>
    /// Seconds since the last interstitial was shown, in unscaled time so that pauses with
    /// timeScale 0 still count; it grows only while ads are enabled.
    /// </summary>
    private float time = 0;
    private int shownInterestitialAdCount = 0;
    /// <summary>
    /// Opened by Update once time reaches the minimum gap, and it stays open until an interstitial
    /// is actually shown.
    /// </summary>
    private bool canShowInterestitialAd = false;


    public GoogleMobileAds.Api.AdSize BannerSizeDp { get { return this.adMob.BannerSizeDp; } }
    public Vector2 BannerSizePx { get { return this.adMob.BannerSizePx; } }

    public void Awake()
    {
      this.adMob = new AdMob();
      this.adMobRewarded = GetComponent<AdMobRewarded>();
      this.canShowInterestitialAd = false;

      // Initial ad load
      this.adMob.CreateInterstitialAd();
      this.adMob.CreateBanner();
    }

    private void Update()
    {
      if (!initialized) return;

      if (!CZombieKiller.Instance.settings.adsEnabled || CConfigDebug.Instance.noShowAds) return;

      time += Time.unscaledDeltaTime;

      if (time >= CZombieKiller.Instance.settings.minimalSecondsBetweenAds)
      {
        this.canShowInterestitialAd = true;
      }
    }

    void OnDestroy()
    {
      DestroyBanner();
    }

    public void Init()
    {
      this.initialized = true;
    }

    public bool IsRewardedVideoAvailable()
    {
      return this.adMobRewarded.IsRewardedVideoAvailable();
    }


    public bool ShowRewardedVideo(RewardedVideoSource source)
    {
      if (CZombieKiller.Instance.settings.adsEnabled && !CConfigDebug.Instance.noShowAds)
      {
        return this.adMobRewarded.ShowRewardedVideo(source) == true;
      }

      return false;
    }

    public void ShowBanner(bool reCreateBanner, bool commingFromGame)
    {
      if (CZombieKiller.Instance.settings.adsEnabled && !CConfigDebug.Instance.noShowAds && CZombieKiller.Instance.GetPlayerData().GetDay() >= CZombieKiller.Instance.settings.adsBannerStartDay)
      {
        this.adMob.ShowBanner(reCreateBanner, commingFromGame);
      }
    }

    public void HideBanner()
    {
      if (this.adMob == null)
      {
        return;
      }
      this.adMob.HideBanner();
    }

    public bool IsBannerVisible()
    {
      return this.adMob.bannerVisible;
    }

    public bool BannerPrepared()
    {
      // A banner counts as prepared when it loaded successfully but is not on screen yet.
      return this.adMob.bannerVisible == false && this.adMob.loadBannerSuccesfull == true;
    }

    public void DestroyBanner()
    {
      if (this.adMob == null)
      {
        return;
      }
      this.adMob.DestroyBanner();
    }

    public void ShowInterestitialAd()
    {
      if (CZombieKiller.Instance.settings.adsEnabled && !CConfigDebug.Instance.noShowAds && CZombieKiller.Instance.GetPlayerData().GetDay() >= CZombieKiller.Instance.settings.adsInterestStartDay && this.canShowInterestitialAd)
      {
        CZombieKiller.Instance.waitForInterestialToShow = true;
        StartCoroutine(ShowInterestitialAdCoroutine());
      }
    }

    public bool IsInterestitialLoaded()
    {
      return this.adMob.isLoadedInterestitial;
    }

    public void OnInterestitialAdShown()
    {
      CZombieKiller.Instance.waitForInterestialToShow = false;

      StartCoroutine(OnInterestitialAdShownCoroutine());
    }

    IEnumerator ShowInterestitialAdCoroutine()
    {
      // Polls once per frame, so the ad is shown on the first frame after loading finishes.
      while (!this.adMob.isLoadedInterestitial)
      {
        yield return null;
      }

      this.adMob.ShowInterestitialAd();
      // The gap restarts at the moment of showing: with a 60 second minimum, the next interstitial
      // is allowed 60 unscaled seconds later.
      this.time = 0;
      this.canShowInterestitialAd = false;
    }

    IEnumerator OnInterestitialAdShownCoroutine()
    {
      IEnumerator numeratorOnClose = this.adMob.WaitForInterstitialToClose();
      // Steps the wrapper's close-wait enumerator by hand, yielding one frame per step, so it runs
      // on this component's coroutine.
      while (numeratorOnClose.MoveNext())
      {
        yield return null;
      }
    }



  }
}
