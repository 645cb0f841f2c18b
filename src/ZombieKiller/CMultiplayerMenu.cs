/*
 * Handles navigation for the find-friend multiplayer menu. Entering from the map sets
 * OpenedFromMap on the multiplayer controller, which button_BackToMainMenu reads to decide whether
 * to return to the map or to the main menu. Leaving disconnects the photon controller on both
 * paths.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
	public class CMultiplayerMenu : CMenuBaseZK
	{
		[SerializeField]
		private Text unavailableMessage;

		public override bool OnBeforeActivate()
		{
			var lDate = CSingleton<CZombieKiller>.Instance.settings.nextUpdateDate;
			this.unavailableMessage.text = "x";
			if (lDate.Length != 0)
			{
				this.unavailableMessage.text = "x";
			}
			return base.OnBeforeActivate();
		}

		public void button_BackToMainMenu()
		{
			if (CSingleton<CMainMenuController>.Instance.multiplayerMenuController.OpenedFromMap)
			{
				CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu(EMenu.MP_FindFriend, true, true);
				CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu(EMenu.Map, false, true, true);
			}
			else
			{
				CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu(EMenu.MP_FindFriend, true, true);
				CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu(EMenu.Main, false, true, true);
			}
			// Runs after the menu switch on both branches, so leaving the menu always ends the
			// connection.
			CSingleton<CZombieKiller>.Instance.photonController.Disconnect();
		}

		public void button_GoToMultiplayerFromMap()
		{
			// The flag is set before the menus swap so the back button later returns to the map.
			CSingleton<CMainMenuController>.Instance.multiplayerMenuController.OpenedFromMap = true;
			CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu(EMenu.Map, true, true);
			CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu(EMenu.MP_FindFriend, false, true, true);
			// The controller's current menu is rebuilt once the menu is open, then the multiplayer
			// hint is requested.
			CSingleton<CMainMenuController>.Instance.multiplayerMenuController.ReInitActualMenuWithCurrentIndex();
			this.TryShowHint();
		}

		private void TryShowHint()
		{
			CSingleton<CMainMenuController>.Instance.hintManager.SetActiveHint(EHintID.Multiplayer);
		}
	}
}
