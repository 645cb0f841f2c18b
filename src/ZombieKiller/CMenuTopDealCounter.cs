/*
 * Drives the top-deal popup with the same pattern as the rate-us counter: OnCountdownFinished
 * schedules the opener, which restarts the TopDeal event first. Showing the popup sets
 * firstTopDealOfferShowed, so later menu starts in CEventManager wait on the timer instead of
 * opening it at once.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller {
	public class CMenuTopDealCounter {

		public void OnCountdownFinished() {
			CSingleton<CMainMenuController>.Instance.eventManager.Timer(OpenTopDealMenu, 1);
		}

		public void Restart() {
			CSingleton<CMainMenuController>.Instance.eventController.Restart((int)EEventId.TopDeal, true);
		}

		/// <summary>
		/// True only when returning from a lost game on a player day at or past the configured
		/// top-deal day.
		/// </summary>
		public bool CanBeShown() {
			return
				CSingleton<CZombieKiller>.Instance.IsComingFromGame() &&
				CSingleton<CZombieKiller>.Instance.LastGameResult == false &&
				CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay() >= CScriptableSingleton<CConfigGame>.Instance.GetTopDealAvailableDay();
		}

		void OpenTopDealMenu() {
			CSingleton<CMainMenuController>.Instance.eventController.Restart((int)EEventId.TopDeal, true);
			CSingleton<CMainMenuController>.Instance.hintManager.CalculateHintCollision();
			// Unlike the rate-us opener, CanBeShown is checked here, together with not returning
			// from a multiplayer game.
			if (!CSingleton<CZombieKiller>.Instance.IsComingFromMultiplayerGame() && !CSingleton<CMainMenuController>.Instance.hintManager.isAnyHintActive &&
			    !CSingleton<CMainMenuController>.Instance.hintManager.canHintCollideWithTopDeal &&
			    !CSingleton<CMainMenuController>.Instance.multiplayerMenuController.LobbyLockedMenu && CanBeShown()) {
				if (CSolvoTix.Platform.IsMobile()) {
					CSingleton<CZombieKiller>.Instance.firstTopDealOfferShowed = true;
					CSingleton<CMainMenuController>.Instance.menuManager.OpenPopup(ESpecialPopup.TopDeal);
				}
			}
		}
	}
}
