/*
 * Switch button for the touch control orientation. Its zero-based index is the settings enum value
 * minus one, e.g. value 2 shows as index 1. On enable it loads the setting and refreshes the
 * label. RefreshComponent writes the setting back and makes the HUD update its layout.
 */
using SolvoTix;

namespace ZombieKiller
{
	public class CGameControlOrientationButton : CSwitchButtonBase
	{
		/* PUBLIC */


		/* PROTECTED */


		/* PRIVATE */


		/* DEBUG */


		/* extra class */


		/* SET, GET */


		/* CONSTRUCTOR */
		public CGameControlOrientationButton()
		{
		}

		/* PUBLIC */


		/* PROTECTED */


		/* PRIVATE */

		/* override */
		private void OnEnable()
		{
			currentComponentIndex = ( int ) CSingleton<CZombieKiller>.Instance.settings.ControlOrientation - 1;
			RefreshComponentText();
		}

		protected override void RefreshComponent()
		{
			CSingleton<CZombieKiller>.Instance.settings.ControlOrientation = ( CGameSettings.EControlOrientation ) currentComponentIndex + 1;
			CSingleton<CGameController>.Instance.hud.RefreshGameControlOrientation();
		}
	}
}
