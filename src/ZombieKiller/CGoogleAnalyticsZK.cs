/*
 * Sends game events, loading timings and store transactions to Google Analytics through the
 * googleAnalytics member inherited from CGoogleAnalytics. Each public Log method first asks
 * IsAnalyticsAllowed, which turns all hits off in debug builds. It then builds a hit whose
 * category names the feature and whose action names what happened, and the label usually carries
 * the day number or map. The class carries a CSingleton attribute with a resource path, and other
 * code such as the billing listener reaches it through CSingleton<CGoogleAnalyticsZK>.Instance.
 */
using UnityEngine;
using UnityEngine.Analytics;
using SolvoTix;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using System.Threading;
using System;


namespace ZombieKiller
{
    [CSingleton("Singletons/CGoogleAnalytics", true)]
    public class CGoogleAnalyticsZK : CGoogleAnalytics<CGoogleAnalyticsZK>
    {
        /// <summary>
        /// NonSerialized makes Unity's serializer skip this field, so each instance starts with the
        /// fresh object created here.
        /// </summary>
        [NonSerialized]
        public CGAFirstPassPrefs firstPassPrefs = new CGAFirstPassPrefs();

        public bool mainMenuTimingLogged = false;

        /// <summary>
        /// LogGBMultiplayerLoseWin sends these names as the event action, via ToString.
        /// </summary>
        public enum ELoseWin
        {
            None,
            Lose,
            Win,
            Cancel,
        }

        /// <summary>
        /// LogMultiplayerMatchmaking puts these names into the action after the region.
        /// </summary>
        public enum EMatchmaking
        {
            None,
            Success,
            Failed,
        }

        /// <summary>
        /// Appended to the matchmaking label only when the outcome is Failed.
        /// </summary>
        public enum EMatchmakingFailReason
        {
            None,
            Unknown,
            Timeout,
            Disconnect
        }

        /// <summary>
        /// LogTiming sends these names as the timing name.
        /// </summary>
        public enum ETiminngName
        {
            MainMenu,
            Map
        }

        /// <summary>
        /// Only category and action are set; no label is attached.
        /// </summary>
        public void LogFirstPass(string pState)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                     .SetEventCategory("FirstPass")
                     .SetEventAction(pState));
            }
        }

        /// <summary>
        /// The day is sent as the label text, so reports can group purchases of one item by game
        /// day.
        /// </summary>
        public void LogPurchaseShopItem(int pDay, string pShopItemName)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory("ArmyShopBuy")
                    .SetEventAction(pShopItemName)
                    .SetEventLabel(pDay.ToString()));
            }
        }

        public void LogUseShopItem(int pDay, string pShopItemName)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory("UseShopItem")
                    .SetEventAction(pShopItemName)
                    .SetEventLabel(pDay.ToString()));
            }
        }

        /// <summary>
        /// Unlike the day-based overload, the label is the map name and wave config joined by one
        /// space, as in "&lt;map&gt; &lt;config&gt;".
        /// </summary>
        public void LogUseShopItem(EShopItemID pShopItemName, EMap map, string enemyWaveConfigName)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory("UseShopItem")
                    .SetEventAction(pShopItemName.ToString())
                    .SetEventLabel(map.ToString() + " " + enemyWaveConfigName));
            }
        }

        public void LogGetFreeShopItem(int pDay, string pShopItemName)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory("GetFreeShopItem")
                    .SetEventAction(pShopItemName)
                    .SetEventLabel(pDay.ToString()));
            }
        }

        /// <summary>
        /// The day number is the action here and the free-form data is the label, the reverse of
        /// the shop methods.
        /// </summary>
        public void LogPlayerLoseDay(int pDay, string pData)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory("PlayerLose")
                    .SetEventAction(pDay.ToString())
                    .SetEventLabel(pData));
            }
        }

        public void LogGBDayMoney(int zombieCoins, int pDay)
        {
            if (IsAnalyticsAllowed() == true)
            {
			}
        }

        public void LogBuyOffer(string offerName, int pDay)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                  .SetEventCategory("BuyOffer")
                  .SetEventAction(offerName)
                  .SetEventLabel(pDay.ToString())
                );
            }
        }

        /// <summary>
        /// Sends two hits that share the transaction ID. The first is a transaction with the
        /// product's price as revenue and zero tax and shipping. The second is an item hit that
        /// uses the product ID as both name and SKU, with a quantity of 1.
        /// </summary>
        public void LogTransaction(Product product)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogTransaction(new TransactionHitBuilder()
                    .SetTransactionID(product.transactionID)
                    .SetAffiliation("Coin Store")
                    .SetRevenue(Convert.ToDouble(product.metadata.localizedPrice))
                    .SetTax(0.0)
                    .SetShipping(0.0)
                    .SetCurrencyCode(product.metadata.isoCurrencyCode));

                googleAnalytics.LogItem(new ItemHitBuilder()
                    .SetTransactionID(product.transactionID)
                    .SetName(product.definition.id)
                    .SetSKU(product.definition.id)
                    .SetPrice(Convert.ToDouble(product.metadata.localizedPrice))
                    .SetCurrencyCode(product.metadata.isoCurrencyCode)
                    .SetQuantity(1));
            }
        }

        public void LogAddCoins(ETypeOfAddCoins pTypeOfAdd, int pHowMany)
        {
            if (IsAnalyticsAllowed() == true)
            {
            }
        }

        /// <summary>
        /// Same category/action/label layout as LogGBLoseWin below, with the gun name as the
        /// action.
        /// </summary>
        public void LogGBBuyGun(string pGunName, int pDay)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory("GB_BuyGun")
                    .SetEventAction(pGunName)
                    .SetEventLabel(pDay.ToString()));
            }
        }

        public void LogGBLoseWin(string pState, int pDay)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory("GB_DayEvalution")
                    .SetEventAction(pState)
                    .SetEventLabel(pDay.ToString()));
            }
        }

        /// <summary>
        /// Same layout as LogGBLoseWin but under its own category, so repeated days are counted
        /// apart from first attempts.
        /// </summary>
        public void LogGBLoseWinRepeat(string pState, int pDay)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory("GB_DayRepeat")
                    .SetEventAction(pState)
                    .SetEventLabel(pDay.ToString()));
            }
        }

        public void LogGBMultiplayerLoseWin(ELoseWin loseWin, EMap map, string enemyWaveConfigName)
        {
            if (IsAnalyticsAllowed() == true)
            {
                // Reads the live Photon state when the event is sent. Matches played with a friend
                // go to their own category, so they stay apart from random matchmaking results.
                bool isPlayingWithFriend = CSingleton<CZombieKiller>.Instance.photonController.IsPlayingWithFriend == true;
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory(isPlayingWithFriend == true ? "GB_MultiplayerFriendsMapEvalution" : "GB_MultiplayerMapEvalution")
                    .SetEventAction(loseWin.ToString())
                    .SetEventLabel(map.ToString() + " " + enemyWaveConfigName));
            }
        }

        /// <summary>
        /// The action string is fixed, and the label names the ad service that showed the ad.
        /// </summary>
        public void LogAdImpressionInterestial(string pService)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory("AdImpression")
                    .SetEventAction("Interestial")
                    .SetEventLabel(pService));
            }
        }

        public void LogAdImpressionRewardedVideo(string pSource)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                       .SetEventCategory("AdImpression")
                       .SetEventAction("RewardedVideo")
                       .SetEventLabel(pSource));
            }
        }

        /// <summary>
        /// The open and GoStore events share a category, so the two counts can be compared per menu
        /// label.
        /// </summary>
        public void LogRateUsDialogOpen(string pMenu)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                     .SetEventCategory("RateUsDialog")
                     .SetEventAction("Open")
                     .SetEventLabel(pMenu));
            }
        }

        public void LogRateUsDialogGoStore(string pMenu)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                     .SetEventCategory("RateUsDialog")
                     .SetEventAction("GoStore")
                     .SetEventLabel(pMenu));
            }
        }

        public void LogOnPauseHit()
        {
            if (IsAnalyticsAllowed() == true)
            {
            }
        }

        /// <summary>
        /// All timings are filed under the "Loading" category. timingInterval is sent as given, so
        /// the caller chooses its unit.
        /// </summary>
        public void LogTiming(ETiminngName timingName, string timingLabel, long timingInterval)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogTiming(new TimingHitBuilder()
                     .SetTimingCategory("Loading")
                     .SetTimingInterval(timingInterval)
                     .SetTimingName(timingName.ToString())
                     .SetTimingLabel(timingLabel));
            }
        }

        public void LogMultiplayerMatchmaking(CloudRegionCode region, EMatchmaking success, EMap map,
            EMatchmakingFailReason reason = EMatchmakingFailReason.Unknown)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory("MultiplayerMatchmaking")
                    .SetEventAction(region.ToString() + " - " + success.ToString())
                    .SetEventLabel(map.ToString() + (success == EMatchmaking.Failed ? " " + reason.ToString() : null)));
            }
        }

        /// <summary>
        /// Sends category and action only, with no label.
        /// </summary>
        public void LogMaxCcuReached()
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory("Photon")
                    .SetEventAction("CCULimitWarning"));
            }
        }

        /// <summary>
        /// Both 3DayBonus events carry the days played as the label; only the action (Day or
        /// ClamBonus) tells them apart.
        /// </summary>
        public void Log3DayBonusDay(int daysPlayed)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory("3DayBonus")
                    .SetEventAction("Day")
                    .SetEventLabel(daysPlayed.ToString()));
            }
        }

        public void Log3DayBonusClaimed(int daysPlayed)
        {
            if (IsAnalyticsAllowed() == true)
            {
                googleAnalytics.LogEvent(new EventHitBuilder()
                    .SetEventCategory("3DayBonus")
                    .SetEventAction("ClamBonus")
                    .SetEventLabel(daysPlayed.ToString()));
            }
        }

        /// <summary>
        /// Debug.isDebugBuild is true in the Editor and in development builds, so hits are only
        /// sent from release builds.
        /// </summary>
        public override bool IsAnalyticsAllowed()
        {
            if (Debug.isDebugBuild == true)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
