/*
 * Main-menu screen whose button handlers open and close other menus and popups through the main
 * menu controller, open store and promotion pages and quit the app. Opening it saves the game
 * first and then shows the main-menu hint.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvoTix;
using CodeStage.AntiCheat.ObscuredTypes;
using ZombieKiller;

namespace ZombieKiller
{
    public class CUIBaseMenu : CMenuBaseZK
    {

        protected override void OnOpen(bool pRunCompleteCallback)
        {
            // Saves before the base open logic runs.
            CSingleton<CZombieKiller>.Instance.SaveGame();
            base.OnOpen(pRunCompleteCallback);
            CSingleton<CMainMenuController>.Instance.hintManager.SetActiveHint(MenuManager.MainMenu);
        }

        public void button_StartGameButton()
        {
            // Main menu is closed before gun select opens, then CZombieKiller is told the screen
            // came from the menu.
            CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu(MenuManager.MainMenu);
            CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu(MenuManager.GunSelectMenu);
            CSingleton<CZombieKiller>.Instance.OnOpenGunSelectFromMenu();
        }

        public void button_MultiplayerButton()
        {
            // Flag is set to false before the multiplayer menu opens; afterwards that menu is
            // reinitialised at its current index.
            CSingleton<CMainMenuController>.Instance.multiplayerMenuController.OpenedFromMap = false;
            CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu(MenuManager.MainMenu);
            CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu(MenuManager.MultiplayerMenu);
            CSingleton<CMainMenuController>.Instance.multiplayerMenuController.ReInitActualMenuWithCurrentIndex();
        }

        public void button_OptionsButton()
        {
            var opt = CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu(MenuManager.OptionsMenu);
            // OpenMenu may return null; then the options menu type is left unset.
            if (opt != null)
                ((CUIOptions)opt).SetOptionsMenuTypeMainGame(false);
        }

        public void button_MoreGamesButton()
        {

            // On Android the promo manager's address is used when non-empty, otherwise a fixed
            // address; every other platform gets its own fixed address.
            if (CSolvoTix.Platform.IsAndroid())
            {
                if (CSingleton<CPromoManager>.Instance.MoreGamesAppInfo.Length > 0)
                    Application.OpenURL(CSingleton<CPromoManager>.Instance.MoreGamesAppInfo);
                else
                    Application.OpenURL("https://games.example/cf-moregames");
            }
            else
            {
                Application.OpenURL("https://games.example/pc-moregames");
            }

        }

        public void button_ShowPromoButton()
        {
            // Popup opens first, then the promo values are loaded into it.
            CSingleton<CMainMenuController>.Instance.menuManager.OpenPopup(MenuManager.PromoCode);
            CSingleton<CMainMenuController>.Instance.eventManager.PromoManager.LoadPromoInfoValues();
        }

        //zatvorenie aktualneho menu
        public void button_CloseActualMenu()
        {
            CSingleton<CMainMenuController>.Instance.menuManager.CloseCurrentMenu();
        }
        public void ShowRateMenu()
        {
            // Only on mobile; the analytics call is tagged "ShowRateMenu".
            if(CSolvoTix.Platform.IsMobile())
            {
                CSingleton<CMainMenuController>.Instance.menuManager.OpenPopup(MenuManager.RateUs);
                CSingleton<CGoogleAnalyticsZK>.Instance.LogRateUsDialogOpen("ShowRateMenu");
            }
        }
        public void button_CloseRateMenu()
        {
            button_CloseActualMenu();
        }

        public void button_RateUs()
        {
            // Standalone builds open the Steam address from the game config; others open the
            // Google Play address.
            Application.OpenURL(CSolvoTix.Platform.IsStandalone() ? CScriptableSingleton<CConfigGame>.Instance.SteamUrl : CSolvoTix.GetGooglePlayURL());
        }

        public void button_ExitGame()
        {
            CSolvoTix.ExitApp();
        }
    }
}
