/*
 * Menu manager for the in-game menus, where Escape and closing menus drive the game pause. Init
 * registers ApplyOptionsSettings as a callback of the Options menu and resumes the game whenever
 * all menus close. Start routes screen hits to Google Analytics.
 */
namespace ZombieKiller
{
    using SolvoTix;
    using UnityEngine;

    public class CMainGameMenuManager : CMenuManagerZK
    {
        [SerializeField, Tooltip("Prefab na options menu.")]
        private CMenuBaseZK optionsPrefab;

        private void Awake()
        {
        }

        private void Start()
        {
            this.SetGoogleAnalytics(CSingleton<CGoogleAnalyticsZK>.Instance.SendScreenHit);
        }

        public void ReturnToGameFromPausa()
        {
            CSingleton<CGameController>.Instance.SetPauseGame(false);
        }

        public void OnSetKeyEscape()
        {
            // Escape is ignored in multiplayer once the player is disconnected.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode && CSingleton<CGameController>.Instance.playerDisconected)
            {
                return;
            }
            if (this.IsActive || this.IsPopupsActive)
            {
                CMenuBase actualMenu = this.GetActualMenu();
                if (actualMenu != null)
                {
                    if (actualMenu.GetMenuId() == (int)EMenuZombieKiller.ConfirmationMenu || actualMenu.GetMenuId() == (int)EMenuZombieKiller.ControlGame || actualMenu.GetMenuId() == (int)EMenuZombieKiller.Options)
                    {
                        // Escape closes only the confirmation, control and options menus; other
                        // open menus stay as they are.
                        this.CloseCurrentMenu();
                    }

                    // This is checked after CloseCurrentMenu, so a confirmation menu that is now
                    // closing also unpauses the game.
                    if (actualMenu.GetMenuId() == (int)EMenuZombieKiller.ConfirmationMenu && actualMenu.MenuState == CMenuBase.EMenuState.Closing)
                    {
                        CSingleton<CGameController>.Instance.SetPauseGame(false);
                    }
                }
            }
            else
            {
                // With nothing open, Escape pauses first and then opens the confirmation menu.
                CSingleton<CGameController>.Instance.SetPauseGame(true);
                this.OpenMenu((int)EMenuZombieKiller.ConfirmationMenu, false, true, false);
            }
        }

        public override void Init()
        {
            base.Init();

            this.SetMenuCallbacks((int)EMenuZombieKiller.Options, null, null, this.ApplyOptionsSettings, null);

            this.OnAllMenusClosed += this.ReturnToGameFromPausa;
        }

        private void ApplyOptionsSettings()
        {
            // Re-applies player quality, mouse sensitivity, map quality and weapon light settings
            // after the options change.
            CSingleton<CGameController>.Instance.playerController.ApplyQualitySettings();
            CSingleton<CGameController>.Instance.ApplySensitivity();
            CSingleton<CGameController>.Instance.mapController.SetQuality(CSingleton<CZombieKiller>.Instance.settings.Quality);
            CSingleton<CGameController>.Instance.playerController.weaponController.ResetLightsSettingsOfWeapons();
        }
    }
}
