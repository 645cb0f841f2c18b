/*
 * Holds the game's tuning values as an asset singleton loaded from the Config path and read
 * through Instance. The currency, shop, multiplayer, Steam and balancing values are stored as
 * Anti-Cheat Toolkit obscured types. Most getters call RandomizeCryptoKey, which re-encrypts the
 * stored value under a fresh key, and then read it through implicit conversion. Coin rewards scale
 * with CZombieKiller.Instance.GetRewardForCurrentLevel through Get3HourReward, so they change with
 * the current level. GetGiftTime defers to the likeABoss switch in CConfigDebug.
 */
using System;
using SolvoTix;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace ZombieKiller
{

    [CAssetPath("Config")]
    public class CConfigGame : CScriptableSingleton<CConfigGame>
    {
        [HelpBox("Základní configurační soubor pro všeobecné proměnné hry.", HelpBoxAttribute.EMessageType.Info)]
        public new float helpBox;

        [Header("Coins")]
        [SerializeField]
        private ObscuredInt startCoins;

        [Header("Glory")]
        [SerializeField]
        private ObscuredInt startGlory;

        [Header("Ads")]
        [SerializeField]
        private ObscuredInt installAdsGameRewardCoins;
        [Tooltip("Den, od kterého se může zobrazovat promo")]
        public int daySinceShowPromo;
        

        /// <summary>
        /// These are compile-time constants, so they cannot be tuned in the asset, and code that
        /// uses them has the values built in when it is compiled.
        /// </summary>
        public struct Ads
        {
            public const float C_TIME_BETWEEN_ADS = 120.0f;
            public const int C_PROMO_SHOW_AFTER_ADD = 5;
            public const int C_ADS_INTEREST_START_DAY = 10;
            public const int C_ADS_BANNER_START_DAY = 1000000;
            public const int C_MAX_DAY_REWARDED_VIDEO = 6;

            public const int C_CHANCE_TO_MULTIPLY_COINS = 20;
            public const float C_VALUE_MULTIPLY_COINS = 2.0f;
        }
        


        [Header("Shop")]
        [SerializeField]
        private ObscuredInt smallPackReward;
        [SerializeField]
        private ObscuredInt normalPackReward;
        [SerializeField]
        private ObscuredInt monsterPackReward;
        [SerializeField]
        private ObscuredInt giftTime;
        [SerializeField]
        private ObscuredInt daySinceShopButtonVisible;

        [Header("Shop Top Deal")]
        [Space(2)]
        [SerializeField]
        private ObscuredInt topDealFromDay;
        [Space(5)]
        [SerializeField]
        private ObscuredInt rewardCoinsTopDeal;
        [Space(5)]
        [SerializeField]
        private ObscuredInt grenadeCountTopDeal;
        [SerializeField]
        private ObscuredInt sniperAmmoCountTopDeal;
        [SerializeField]
        private ObscuredInt firstAidKitCountTopDeal;


        /// <summary>
        /// The SerializeField attribute above the blank line still applies to xMasDateTime. Being
        /// public, the field would be serialized anyway.
        /// </summary>
        [Header("Seasonal Date")]
        [SerializeField]

        public SeasonalDateTime xMasDateTime;


        [Serializable]
        public class SeasonalDateTime
        {
            public int startDay;
            public int startMonth;
            [Space(10)]
            public int endDay;
            public int endMonth;
        }


        [Header("Multiplayer")]
        [SerializeField]
        public ObscuredInt multiplayerMinDayToPlay;

        [Header("Steam")]
        [SerializeField]
        private ObscuredString steamUrl;

        [Header("Balancing")]
        [SerializeField]
        private ObscuredFloat standaloneEnemyLivesMultiplier;
        [SerializeField]
        private ObscuredFloat standaloneCoinsMultiplier;

        [Header("Scenes name")]
        public string mainGameSceneName = string.Empty;
        public string mainMenuSceneName = string.Empty;
        public string tutorialSceneName = string.Empty;
        public string loadingSceneName = string.Empty;


        public struct  Settings
        {
            /// <summary>
            /// 3.5f
            /// </summary>
            public const float C_DEFAULT_SENSITIVITY = 3.5f;
            /// <summary>
            /// 0.5f
            /// </summary>
            public const float C_DEFAULT_MASTER_VOLUME = 0.5f;
            /// <summary>
            /// 0
            /// </summary>
            public const int C_DEFAULT_ACTUAL_GUN = 0;

            /// <summary>
            /// 1
            /// </summary>
            public const int C_DEFAULT_QUALITY_MOBILE = 1;
            /// <summary>
            /// 2
            /// </summary>
            public const int C_DEFAULT_QUALITY_PC = 2;
        }

        /// <summary>
        /// Converts the ObscuredString implicitly on each read. Unlike most of the int getters, it
        /// does not re-key first.
        /// </summary>
        public string SteamUrl
        {
            get { return steamUrl; }
        }

        /// <summary>
        /// When likeABoss is on in the debug config, a fixed 10 replaces the configured giftTime.
        /// </summary>
        public int GetGiftTime()
        {
            if (CConfigDebug.Instance.likeABoss)
            {
                return 10;
            }
            return giftTime;
        }

        public int GetDaySinceShopButtonVisible()
        {
            return daySinceShopButtonVisible;
        }

        /// <summary>
        /// Base unit for every coin reward here. For example, a level reward of 40 gives 120.
        /// </summary>
        public int Get3HourReward()
        {
            return CZombieKiller.Instance.GetRewardForCurrentLevel() * 3;
        }

        /// <summary>
        /// Twice Get3HourReward. A level reward of 40 gives 240.
        /// </summary>
        public int Get3DayBonus()
        {
            return CZombieKiller.Instance.GetRewardForCurrentLevel() * 6;
        }

        /// <summary>
        /// The configured multiplier times Get3HourReward. A multiplier of 2 with a level reward of
        /// 40 gives 2 * 120 = 240.
        /// </summary>
        public int GetInstallRewardCoin()
        {
            installAdsGameRewardCoins.RandomizeCryptoKey();
            return installAdsGameRewardCoins * Get3HourReward();
        }

        /// <summary>
        /// Integer division undoes the times 3, so the result equals the level reward. For example,
        /// 40 gives 120, then 40. Any remainder would be dropped.
        /// </summary>
        public int GetFreeVideoReward()
        {
            return Get3HourReward() / 3;
        }

        public int GetTopDealAvailableDay()
        {
            topDealFromDay.RandomizeCryptoKey();
            return topDealFromDay;
        }

        /// <summary>
        /// Same scaling as the shop packs: the configured factor times Get3HourReward.
        /// </summary>
        public int GetTopDealRewards()
        {
            rewardCoinsTopDeal.RandomizeCryptoKey();
            return rewardCoinsTopDeal * Get3HourReward();
        }

        public int GetTopDealGrenades()
        {
            grenadeCountTopDeal.RandomizeCryptoKey();
            return grenadeCountTopDeal;
        }

        public int GetTopDealSniperAmmo()
        {
            sniperAmmoCountTopDeal.RandomizeCryptoKey();
            return sniperAmmoCountTopDeal;
        }

        public int GetTopDealFirstAidKits()
        {
            firstAidKitCountTopDeal.RandomizeCryptoKey();
            return firstAidKitCountTopDeal;
        }


        /// <summary>
        /// The small, normal and monster packs all multiply their configured factor by
        /// Get3HourReward. A factor of 5 with a level reward of 40 gives 600.
        /// </summary>
        public int GetSmallPackRewards()
        {
            smallPackReward.RandomizeCryptoKey();
            return smallPackReward * Get3HourReward();
        }

        public int GetNormalPackRewards()
        {
            normalPackReward.RandomizeCryptoKey();
            return normalPackReward * Get3HourReward();
        }

        public int GetMultiplayerMinDay()
        {
            multiplayerMinDayToPlay.RandomizeCryptoKey();
            return multiplayerMinDayToPlay;
        }

        public int GetMonsterPackRewards()
        {
            monsterPackReward.RandomizeCryptoKey();
            return monsterPackReward * Get3HourReward();
        }

        public int GetStartCoins()
        {
            startCoins.RandomizeCryptoKey();
            return startCoins;
        }

        public int GetStartGlory()
        {
            startGlory.RandomizeCryptoKey();
            return startGlory;
        }

        /// <summary>
        /// The level reward is divided by 10 as an integer before the multiply. A reward of 45
        /// gives 4, so a default price of 100 costs 400. Any reward below 10 makes every price 0.
        /// </summary>
        public int GetShopItemPrice(int pDefaultPrice)
        {
            return (CZombieKiller.Instance.GetRewardForCurrentLevel()/10) * pDefaultPrice;
        }

        public float GetStandaloneEnemyLiveMultiplier()
        {
            standaloneEnemyLivesMultiplier.RandomizeCryptoKey();
            return standaloneEnemyLivesMultiplier;
        }
        /// <summary>
        /// Returns the stored multiplier without calling RandomizeCryptoKey first.
        /// </summary>
        public float GetStandaloneCoinsMultiplier()
        {
            return standaloneCoinsMultiplier;
        }
    }
}
