/*
 * Drives a button that pays out coins for watching a rewarded video, limited to a daily number of
 * views. Awake restores the saved view count, clearing it first when the saved entry is from
 * another day. It also hooks ReInit to menu opening so the reward amount and its label are
 * refreshed. Update polls about once a second whether the daily limit and ad availability allow
 * the button to be enabled. A click subscribes three ad callbacks on the shared rewarded-ad
 * object, shows the video and disables the button; each callback ignores other video sources,
 * saves the count and unsubscribes all three.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SolvoTix;
using CodeStage.AntiCheat.ObscuredTypes;
using ZombieKiller;

namespace ZombieKiller
{
    public class CFreeMoneyRewardedAdButton : MonoBehaviour
    {
        [SerializeField]
        Text textReward;
        /// <summary>
        /// Obscured integer holding the payout; it is not serialized, so its value comes from
        /// ReInit and the game config rather than from the Inspector.
        /// </summary>
        [NonSerialized]
        public ObscuredInt currentReward;

        [SerializeField] [Tooltip("Povinné! Button, on which this component is")]
        Button freeMoneyButton;

        [SerializeField] [Tooltip("Povinné! Pulse highlight with scale, component on button")]
        CScaleAnimationComponent highlight;

        [SerializeField] [Tooltip("Reference na sve menu.")]
        private CMenuBase menuBase;

        /// <summary>
        /// Views counted for the current day; Update compares it with settings.maxDayRewardedVideo
        /// to decide whether the button may be enabled.
        /// </summary>
        private int numberOfViewedAds = 0;
        /// <summary>
        /// Saved key holding "1|time|count"; CheckSave reads the time at index 1 and
        /// LoadNumberOfViewedShopAds reads the count at index 2.
        /// </summary>
        const string SAVE_NAME_GUNSELECT_REWARDED_ADS = "gunSelectRewAds";

        private void Awake()
        {
            CAssert.IsAssigned(freeMoneyButton);
            CAssert.IsAssigned(highlight);
            CAssert.IsAssigned(menuBase);

            // Starts disabled, so the button is enabled only once Update sees an ad available and
            // the limit not reached.
            WannaDeactivate();

            if (CPlayerPrefsX.HasKey(SAVE_NAME_GUNSELECT_REWARDED_ADS))
            {
                CheckSave();
                // Runs after CheckSave: if the key was just deleted, this finds no key and sets
                // the count to 0.
                LoadNumberOfViewedShopAds();
            }

            // ReInit runs on every menu open as well as once here, so the reward and its label
            // follow the current config value.
            menuBase.OnMenuOpen += ReInit;
            ReInit();
        }

        private void Update()
        {
            // Checks only every 60th frame, roughly once per second at 60 fps.
            if (Time.frameCount % 60 == 0)
            {
                if (CanCheckRewardedButton())
                {
                    if (numberOfViewedAds < CSingleton<CZombieKiller>.Instance.settings.maxDayRewardedVideo 
                        && CSingleton<CZombieKiller>.Instance.adController.IsRewardedVideoAvailable())
                    { 
                        WannaActivate();
                    }
                    else
                    {
                        WannaDeactivate();
                    }
                }


            }
        }

        private void ReInit()
        {
            currentReward = CScriptableSingleton<CConfigGame>.Instance.GetFreeVideoReward();
            AssignRewardText();
        }

        public void OnClickFreeMoneyButton()
        {
            // Debug shortcut: grants the reward and 10 glory at once, without showing a video or
            // counting a view.
            if(CScriptableSingleton<CConfigDebug>.Instance.buyAllow)
            {
                CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.AddCoins(currentReward, ETypeOfAddCoins.ThreeHourBonus);
                CSingleton<CZombieKiller>.Instance.AddGlory(10);
                return;
            }

            RegisterToRewardedAdEvents();
            CSingleton<CZombieKiller>.Instance.adController.ShowRewardedVideo(RewardedVideoSource.GunSelectCoinsForVideo);
            // Disabled right after the request so it cannot be tapped twice; Update may enable it
            // again later.
            WannaDeactivate();
        }

        bool CanCheckRewardedButton()
        {
            if (CSingleton<CZombieKiller>.Instance.settings != null && CSingleton<CZombieKiller>.Instance.adController != null)
                return true;
            return false;
        }

        //kontrola, ci je posledny zaznam ulozenych rewarded ads z ineho dna - potom sa zmaze
        void CheckSave()
        {
            string str = CPlayerPrefsX.GetString(SAVE_NAME_GUNSELECT_REWARDED_ADS, string.Empty);
            string[] split = str.Split('|');
            // split[1] is the time string written by SaveNumberOfViewedShopAds.
            DateTime pastTime = DateTime.Parse(split[1]), timeNow = TimeNow();

            TimeSpan now = new TimeSpan(timeNow.Ticks);
            TimeSpan past = new TimeSpan(pastTime.Ticks);

            // TimeSpan.Days of the ticks counts whole days since DateTime.MinValue, so this
            // compares calendar dates: 23:59 and 00:01 of the next day differ by one and clear the
            // count.
            if (now.Days != past.Days)
                CPlayerPrefsX.DeleteKey(SAVE_NAME_GUNSELECT_REWARDED_ADS);
        }

        void LoadNumberOfViewedShopAds()
        {
            if (CPlayerPrefsX.HasKey(SAVE_NAME_GUNSELECT_REWARDED_ADS))
            {
                string str = CPlayerPrefsX.GetString(SAVE_NAME_GUNSELECT_REWARDED_ADS, string.Empty);
                string[] split = str.Split('|');
                numberOfViewedAds = int.Parse(split[2]);
            }
            else
                numberOfViewedAds = 0;
        }

        void SaveNumberOfViewedShopAds()
        {
            // Stores the current unbiased time together with the count, so the date CheckSave
            // compares is that of the last save.
            CPlayerPrefsX.SetString(
                SAVE_NAME_GUNSELECT_REWARDED_ADS,
                1 + "|" +
                TimeNow() + "|" +
                numberOfViewedAds);
        }

        DateTime TimeNow()
        {
            return UnbiasedTime.Instance.Now();
        }

        void RegisterToRewardedAdEvents()
        {
            CSingleton<CZombieKiller>.Instance.adController.adMobRewarded.OnRewardVideoClosed += OnRewardVideoClosed;
            CSingleton<CZombieKiller>.Instance.adController.adMobRewarded.OnRewardVideoFailed += OnRewardVideoFailed;
            CSingleton<CZombieKiller>.Instance.adController.adMobRewarded.OnRewardVideoRewarded += OnRewardVideoRewarded;
        }

        void ReleaseRewardedAdEvents()
        {
            CSingleton<CZombieKiller>.Instance.adController.adMobRewarded.OnRewardVideoClosed -= OnRewardVideoClosed;
            CSingleton<CZombieKiller>.Instance.adController.adMobRewarded.OnRewardVideoFailed -= OnRewardVideoFailed;
            CSingleton<CZombieKiller>.Instance.adController.adMobRewarded.OnRewardVideoRewarded -= OnRewardVideoRewarded;
        }

        /// <summary>
        /// Only this callback counts the view and pays out; the closed and failed callbacks just
        /// save the unchanged count.
        /// </summary>
        void OnRewardVideoRewarded(AdMobRewarded.AdProvider provider, RewardedVideoSource source)
        {
            // The rewarded-ad events are shared, so videos started from other places are ignored
            // here.
            if (source != RewardedVideoSource.GunSelectCoinsForVideo)
                return;
            numberOfViewedAds++;
            SaveNumberOfViewedShopAds();
            CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.AddCoins(currentReward, ETypeOfAddCoins.RewardedVideoLevelSelect);
            CSingleton<CMainMenuController>.Instance.effectsManager.BonusForVideoEffect();
            // Unsubscribing here means a later close event for the same video no longer reaches
            // OnRewardVideoClosed.
            ReleaseRewardedAdEvents();
        }

        void OnRewardVideoClosed(AdMobRewarded.AdProvider provider, RewardedVideoSource source)
        {
            if (source != RewardedVideoSource.GunSelectCoinsForVideo)
                return;
            SaveNumberOfViewedShopAds();
            ReleaseRewardedAdEvents();
        }

        void OnRewardVideoFailed(AdMobRewarded.AdProvider provider, RewardedVideoSource source)
        {
            if (source != RewardedVideoSource.GunSelectCoinsForVideo)
                return;

            SaveNumberOfViewedShopAds();

            ReleaseRewardedAdEvents();
        }

        

        void WannaDeactivate()
        {
            // Returns early when already disabled, so the pulse is stopped only on a change of
            // state.
            if (!freeMoneyButton.IsInteractable())
                return;

            freeMoneyButton.interactable = false;

            if (highlight.ActivatedPulse())
                highlight.StopPulseInstant();

        }

        void WannaActivate()
        {
            if (freeMoneyButton.IsInteractable())
                return;

            freeMoneyButton.interactable = true;

            if (!highlight.ActivatedPulse())
                highlight.StartPulse();
        }

        void AssignRewardText()
        {
            // The pattern {0:#,0} groups thousands, e.g. 12500 as 12,500 in an English culture.
            textReward.text = CMenuEffect.GetNumber(currentReward, "{0:#,0}");
        }

    }
}
