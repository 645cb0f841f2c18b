/*
 * Decides when the rate-us popup may open and opens it. OnCountdownFinished schedules
 * OpenRateUsMenu through the event manager's Timer, and the opener first restarts the RateUs
 * event, so the countdown begins again whether or not the popup appears.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller {
	public class CMenuRateUsCounter {

		public CMenuRateUsCounter() {
		}

		/// <summary>
		/// True only when returning from a won game at a level listed in rateUsLevels; e.g. with
		/// levels {5, 10}, winning at level 5 gives true and at level 6 false.
		/// </summary>
		public bool CanBeShown() {
			return
				CSingleton<CZombieKiller>.Instance.IsComingFromGame() &&
				CSingleton<CZombieKiller>.Instance.LastGameResult == true &&
				CSingleton<CMainMenuController>.Instance.eventManager.rateUsLevels.Contains(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetLevel());
		}

		public void OnCountdownFinished() {
			CSingleton<CMainMenuController>.Instance.eventManager.Timer(OpenRateUsMenu, 1);
		}

		public void Restart() {
			CSingleton<CMainMenuController>.Instance.eventController.Restart((int)EEventId.RateUs, true);
		}

		void OpenRateUsMenu() {
			CSingleton<CMainMenuController>.Instance.eventController.Restart((int)EEventId.RateUs, true);
			CSingleton<CMainMenuController>.Instance.hintManager.CalculateHintCollision();
			// The popup is held back by the debug dontShowPromo flag, an active hint, a hint that
			// could collide with it, or a locked lobby menu.
			if (
				!CScriptableSingleton<CConfigDebug>.Instance.dontShowPromo &&
				!CSingleton<CMainMenuController>.Instance.hintManager.isAnyHintActive &&
				!CSingleton<CMainMenuController>.Instance.hintManager.canHintCollideWithPromo &&
				!CSingleton<CMainMenuController>.Instance.multiplayerMenuController.LobbyLockedMenu
			) {
				//Show only on Mobile
				if (CSolvoTix.Platform.IsMobile()) {
					CSingleton<CMainMenuController>.Instance.menuManager.OpenPopup(ESpecialPopup.RateUs);
					CSingleton<CGoogleAnalyticsZK>.Instance.LogRateUsDialogOpen("MainMenu RateUs Counter");
				}
			}
		}
	}
}
