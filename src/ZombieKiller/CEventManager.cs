/*
 * Registers the main menu's timed events (hour bonus, gift, promo, rate-us and top deal) with the
 * event controller held by CMainMenuController, and lazily creates the counter objects whose
 * OnCountdownFinished callbacks those timers run. Init needs the main menu controller, its event
 * controller and the shop menu button to exist; calls after the first return at once. Promo,
 * rate-us and top-deal timers are set up only on mobile platforms.
 */
using System.Collections.Generic;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller {
	public class CEventManager : CExtendedMonoBehaviour {
		#region Countdowns
		/// <summary>
		/// Durations are in seconds, 4*60 = 240 and 3*60*60 = 10800; the short one is used until
		/// the flag stored under FirstCountdownKey is true.
		/// </summary>
		public const long FirstCountdown = 4 * 60;  // 4 minuty
		public const long StandartCountdown = 3 * 60 * 60;  // 3 hodiny
		public bool finishedFirstBonusCountdown = false;
		public const string FirstCountdownKey = "finishedFirstBonusCountdown";
		#endregion
		#region Inspector
		[Header("Hour button")]
		[SerializeField]
		public CHourBonusButtonMenu hourButton;
		#endregion

		#region Promo
		[Space(2), Header("Promo")]
		[SerializeField]
		public int timeBetweenPromo = 1000;

		private CZKPromoManager promoManager;
		/// <summary>
		/// Created on first access, so the timer callbacks and Init share one instance; the same
		/// holds for RateUs and TopDeal.
		/// </summary>
		public CZKPromoManager PromoManager {
			get {
				if (promoManager == null) {
					promoManager = new CZKPromoManager();
				}
				return promoManager;
			}
		} 
		#endregion

		#region Rate Us
		[Space(2), Header("Rate us")]
		[SerializeField]
		public int timeBetweenRateUs = 3000;

		[Tooltip("Seznam levelů, po kterých se automaticky zobrazí RateUs dialog.")]
		[SerializeField]
		public List<int> rateUsLevels;

		private CMenuRateUsCounter rateUs = null;
		public CMenuRateUsCounter RateUs {
			get {
				if (rateUs == null) {
					rateUs = new CMenuRateUsCounter();
				}
				return rateUs;
			}
		} 
		#endregion

		#region Top Deal
		[Space(2), Header("Top Deal")]
		[SerializeField]
		public int timeBetweenTopDeals = 600;

		CMenuTopDealCounter topDeal;
		public CMenuTopDealCounter TopDeal {
			get {
				if (topDeal == null) {
					topDeal = new CMenuTopDealCounter();
				}
				return topDeal;
			}
		} 
		#endregion

		private bool isInited = false;
		public void Init() {
			if (isInited) {
				return;
			}
			isInited = true;

			finishedFirstBonusCountdown = CPlayerPrefsX.GetBool(FirstCountdownKey, false);
			// The hour bonus timer has no callback; only the gift timer refreshes the shop button
			// when it fires.
			StartTimer(EEventId.HourBonus, finishedFirstBonusCountdown ? StandartCountdown : FirstCountdown, null);

			var gifTime = CScriptableSingleton<CConfigGame>.Instance.GetGiftTime();
			StartTimer(EEventId.GiftItem, gifTime, CSingleton<CMainMenuController>.Instance.shopMenuController.shopMenuButton.RefreshButton);


			//Promotions
			if (CSolvoTix.Platform.IsMobile()) {
				var promoID = (int)EEventId.Promo;
				StartTimer(EEventId.Promo, timeBetweenPromo, () => PromoManager.OnCountdownFinished());
				var promoCountdown = GetEventController().GetRemainingTime(promoID);
				// When the controller reports time left and the player is not returning from a
				// game, the promo step runs at once instead of waiting for the timer.
				if (promoCountdown > 0 && CSingleton<CZombieKiller>.Instance.IsComingFromGame() == false) {
					PromoManager.OnCountdownFinished();
				}
			}

			if (CSolvoTix.Platform.IsMobile()) {
				var rateUsID = (int)EEventId.RateUs;
				StartTimer(EEventId.RateUs, timeBetweenRateUs, () => RateUs.OnCountdownFinished());
				//RateUs
				var rateUsCountdown = GetEventController().GetRemainingTime(rateUsID);
				// Same early start as the promo, but only when RateUs.CanBeShown allows it.
				if (rateUsCountdown > 0 && RateUs.CanBeShown()) {
					RateUs.OnCountdownFinished();
				}
			}

			if (CSolvoTix.Platform.IsMobile()) {
				// The first offer ever, or the debug likeABoss flag, runs the top deal at once
				// with no timer; otherwise it waits timeBetweenTopDeals (600 by default).
				if (CSingleton<CZombieKiller>.Instance.firstTopDealOfferShowed == false) {
					TopDeal.OnCountdownFinished();
				} else if (CScriptableSingleton<CConfigDebug>.Instance.likeABoss) {
					TopDeal.OnCountdownFinished();
				} else {
					StartTimer(EEventId.TopDeal, timeBetweenTopDeals, () => TopDeal.OnCountdownFinished());
				}
			}

		}

		private void StartTimer(EEventId pEvintId, long pDuration, System.Action pAction) {
			// Every event starts at the current Unix time and is keyed by the enum value cast to
			// int.
			GetEventController().Add(new SEvent((int)pEvintId, CSolvoTix.UnixTimeNow64, pDuration, 1, pAction));
		}

		/// <summary>
		/// Returns CEventControllerNew from CMainMenuController.
		/// </summary>
		private CEventControllerNew GetEventController() {
			return CSingleton<CMainMenuController>.Instance.eventController;
		}

	}
}
