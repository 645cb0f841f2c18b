/*
 * Runs the main menu's frame loop. It notes when the active menu changes, which lets it react to a
 * return from gun select to the base menu. It also turns the back/cancel input into menu-specific
 * back navigation. Popups close before menus, and menus only go back when no hint is active and
 * the current menu is not the base one. The IsActualMenu helpers compare the active menu's id with
 * one menu, and they log an error and return false when there is none.
 */
using SolvoTix;
using SolvoTix.Mobile;
using UnityEngine;

namespace ZombieKiller
{
    public class CMainMenuManager : CMenuManagerZK
    {
        /// <summary>
        /// -1 matches no menu id, so the first frame with an active menu always records it.
        /// </summary>
        private int lastMenuId = -1;

        //////////////////////////////////////////////////////////////////////////
        // MonoBehavior 
        //////////////////////////////////////////////////////////////////////////

        private void Awake()
        {
            // Init must come first, so the menus exist before the return-from-game path opens gun
            // select.
            Init();
            if (CSingleton<CZombieKiller>.Instance.IsComingFromGame())
                CSingleton<CZombieKiller>.Instance.OnOpenGunSelectFromGame();
        }

        private void Start()
        {
            // Hands the analytics screen-hit sender to the base manager as its callback.
            SetGoogleAnalytics(CSingleton<CGoogleAnalyticsZK>.Instance.SendScreenHit);
        }

        private void Update()
        {
            CMenuBase actualMenu = GetActualMenu();
            CMenuBase actualPopUp = GetActualPopUp();

            if (actualMenu != null)
            {
                if (lastMenuId != actualMenu.GetMenuId())
                {
                    // Fires only on the change from gun select straight to the base menu; other
                    // transitions just update lastMenuId.
                    if (lastMenuId == (int)EMenusZK.GunSelectMenu && actualMenu.GetMenuId() == GetBaseMenuId())
                    {
                        // The close notification is skipped when the effects manager is missing.
                        if(CSingleton<CMainMenuController>.Instance.effectsManager != null)
                            CSingleton<CZombieKiller>.Instance.OnCloseGunSelectToMenu();
                    }
                    lastMenuId = actualMenu.GetMenuId();
                }

                bool menuCancelRequested = false;

                // On a device build, the Escape key is read, which is where Unity reports the
                // Android back button; in the editor and on desktop the "Cancel" virtual button is
                // used instead.
                if (CSolvoTix.Platform.IsMobile() && !CSolvoTix.Platform.IsEditor())
                    menuCancelRequested = Input.GetKeyDown(KeyCode.Escape);
                else
                {
                    menuCancelRequested = CrossPlatformInputManager.GetButtonDown("Cancel");
                }

                if (menuCancelRequested)
                {
                    // The promo manager is told about every cancel press, before it is known
                    // whether anything will close.
                    CSingleton<CMainMenuController>.Instance.eventManager.PromoManager.OnEscape();
                    // check for openened popup
                    if (IsPopupsActive)
                    {
                        CSingleton<CMainMenuController>.Instance.menuManager.CloseCurrentPopup();
                        // actualPopUp was read before the close, so this still identifies the
                        // popup that was just dismissed.
                        if (actualPopUp != null && actualPopUp.GetMenuId() == (int)EPopupsZK.TopDealPopUp)
                        {
                            CUITopDealMenu.OnTopDealPopUpClose();
                        }
                    }
                    else if (IsActive && GetBaseMenuId() != actualMenu.GetMenuId() && !CSingleton<CMainMenuController>.Instance.hintManager.isAnyHintActive)
                    {
                        if (IsActualMenuMap())
                        {
                            CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu((int)EMenusZK.LevelSelectMapMenu, true, true);
                            CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu((int)EMenusZK.GunSelectMenu, false, true, true);
                        }
                        else if (IsActualMenuItemsShop())
                        {
                            CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu((int)EMenusZK.ItemsShopMenu, true, true);
                            CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu((int)EMenusZK.GunSelectMenu, false, true, true);
                        }
                        else if (IsActualMenuGunSelect())
                        {
                            CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu((int)EMenusZK.GunSelectMenu, true, true);
                            CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu((int)EMenusZK.BaseMenu, false, true, true);
                        }
                        else if (IsActualMenuMultiplayer())
                        {
                            // When the lobby is locked, back does nothing; otherwise it returns to
                            // the map if the lobby was opened from there, or to the base menu, and
                            // disconnects from Photon in both cases.
                            if (!CSingleton<CMainMenuController>.Instance.multiplayerMenuController.LobbyLockedMenu)
                            {
                                if (CSingleton<CMainMenuController>.Instance.multiplayerMenuController.OpenedFromMap)
                                {
                                    CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu((int)EMenusZK.MultiplayerLobby, true, true);
                                    CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu((int)EMenusZK.LevelSelectMapMenu, false, true, true);
                                }
                                else
                                {
                                    CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu((int)EMenusZK.MultiplayerLobby, true, true);
                                    CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu((int)EMenusZK.BaseMenu, false, true, true);
                                }
                                CSingleton<CZombieKiller>.Instance.photonController.Disconnect();
                            }
                        }
                        else if (IsActualMenuPlayWithFriend())
                        {
                            // Leaving play-with-friend resets the mode to single player, schedules
                            // a delayed disconnect, and goes back to the lobby instead of a main
                            // menu.
                            CSingleton<CZombieKiller>.Instance.photonController.PlayWithFriendBack();
                            CSingleton<CZombieKiller>.Instance.gameModeType = EGameModeType.SinglePlayerGameMode;
                            CSingleton<CMainMenuController>.Instance.multiplayerMenuController.DisconnectAfterDelay();
                            CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu((int)EMenusZK.PlayWithFriend, true, true);
                            CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu((int)EMenusZK.MultiplayerLobby, false, true, true);
                        }
                        else
                            CloseCurrentMenu();
                    }
                }
            }
        }

        //////////////////////////////////////////////////////////////////////////
        // Public
        //////////////////////////////////////////////////////////////////////////

        public bool IsActualMenuMap()
        {
            CMenuBase actualMenu = GetActualMenu();
            if (actualMenu == null)
            {
                Debug.LogError("IsActualMenuMap: actualMenu == null");
                return false;
            }
            else
                return (actualMenu.GetMenuId() == (int)EMenusZK.LevelSelectMapMenu);
        }

        public bool IsActualMenuGunSelect()
        {
            CMenuBase actualMenu = GetActualMenu();
            if (actualMenu == null)
            {
                Debug.LogError("IsActualMenuGunSelect: actualMenu == null");
                return false;
            }
            else
                return (actualMenu.GetMenuId() == (int)EMenusZK.GunSelectMenu);
        }

        public bool IsActualMenuItemsShop()
        {
            CMenuBase actualMenu = GetActualMenu();
            if (actualMenu == null)
            {
                Debug.LogError("IsActualMenuItemsShop: actualMenu == null");
                return false;
            }
            else
                return (actualMenu.GetMenuId() == (int)EMenusZK.ItemsShopMenu);
        }

        public bool IsActualMenuMultiplayer()
        {
            CMenuBase actualMenu = GetActualMenu();
            if (actualMenu == null)
            {
                Debug.LogError("IsActualMenuMultiplayer: actualMenu == null");
                return false;
            }
            else
                return (actualMenu.GetMenuId() == (int)EMenusZK.MultiplayerLobby);
        }

        public bool IsActualMenuPlayWithFriend()
        {
            CMenuBase actualMenu = GetActualMenu();
            if (actualMenu == null)
            {
                Debug.LogError("IsActualMenuMultiplayer: actualMenu == null");
                return false;
            }
            else
                return (actualMenu.GetMenuId() == (int)EMenusZK.PlayWithFriend);
        }

        public bool IsActualMenuBaseMenu()
        {
            CMenuBase actualMenu = GetActualMenu();
            if (actualMenu == null)
            {
                Debug.LogError("IsActualMenuBaseMenu: actualMenu == null");
                return false;
            }
            else
                return (actualMenu.GetMenuId() == GetBaseMenuId());
        }
    }
}
