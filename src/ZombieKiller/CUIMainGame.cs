/*
 * Pause and close buttons of the in-game UI, each pairing a pause state change with a menu open or
 * close on CGameController.
 */
namespace ZombieKiller
{
    using SolvoTix;

    /// <summary>
    /// Class of main game UI buttons.
    /// </summary>
    public class CUIMainGame : CExtendedMonoBehaviour
    {
        /// <summary>
        /// Tlačidlo pre spustenie pausa menu.
        /// </summary>
        public void button_Pausa()
        {
            // As with Escape in CMainGameMenuManager, pausing is refused in multiplayer once the
            // player is disconnected.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode && CSingleton<CGameController>.Instance.playerDisconected)
            {
                return;
            }
            CSingleton<CGameController>.Instance.SetPauseGame(true);
            CSingleton<CGameController>.Instance.menuManager.OpenMenu((int)EMenuZombieKiller.ConfirmationMenu, false, true, false);
        }

        public void button_Close()
        {
            CSingleton<CGameController>.Instance.menuManager.CloseCurrentMenu();
            CSingleton<CGameController>.Instance.SetPauseGame(false);
        }
    }
}
