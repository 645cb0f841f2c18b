/*
 * Runs the gun selection menu. Its buttons switch to other menus, and each time it opens it
 * requests tutorial hints and saves the game. It also grants a coin reward for a finished promoted
 * app install: the check runs at Awake, on every menu open and when the app resumes. When the
 * check passes, the reward popup opens after one second and the coins are added only when that
 * popup closes.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CUIGunSelectorMenu : CMenuBaseZK
    {
        #region Unity hooks

        [SerializeField]
        private CFreeMoneyRewardedAdButton freeMoneyRewardedAdButton;

        [SerializeField]
        public CShopMenuButton shopButton;

        private void Awake()
        {
            // ReInit is subscribed before the first direct call, so the check also repeats on
            // every later menu open.
            OnMenuOpen += ReInit;
            ReInit();
        }

        void ReInit()
        {
            if (CSingleton<CMainMenuController>.Instance.eventManager.PromoManager.CheckAppInstallFinished())
            {
                this.Timer(ShowRewardMenu, 1f);
            }
        }

        /// <summary>
        /// pauseStatus is false when the app resumes, so only resuming triggers the check.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            if (!pauseStatus && CSingleton<CMainMenuController>.Instance.eventManager.PromoManager.CheckAppInstallFinished())
            {
                this.Timer(ShowRewardMenu, 1f);
            }
        }

        #endregion

        #region Open/Close

        protected override void OnOpen(bool pRunCompleteCallback)
        {
            base.OnOpen(pRunCompleteCallback);

            // Hints are requested for this menu first, then the game is saved.
            TryShowHints(EGameMenuId.MainMenu_GunSelect);

            CSingleton<CZombieKiller>.Instance.SaveGame();
        }
        protected override void OnClose(bool pCloseInterupted, bool pRunCompleteCallback)
        {
            // Always passes true for running the completion callback, whatever the caller asked.
            base.OnClose(pCloseInterupted, true);
        }

        public override bool OnBeforeActivate()
        {
            shopButton.RefreshButton();

            // The rewarded-ad coin button is hidden on standalone platforms before the menu
            // activates.
            if (CSolvoTix.Platform.IsStandalone())
                freeMoneyRewardedAdButton.gameObject.SetActive(false);

            return base.OnBeforeActivate();
        }
        #endregion

        #region Buttons

        /// <summary>
        /// Navigation buttons close this menu before opening the target; the buy menu is instead
        /// opened without closing this one.
        /// </summary>
        public void button_LevelSelectMapButton()
        {
            CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu((int)EGameMenuId.MainMenu_GunSelect, true, true);
            CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu((int)EGameMenuId.MainMenu_LevelSelectMap, false, true, true);
            CSingleton<CGoogleAnalyticsZK>.Instance.firstPassPrefs.SendStartMapFirstPass();
        }
        public void button_BackToMainMenu()
        {
            CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu((int)EGameMenuId.MainMenu_GunSelect, true, true);
            CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu((int)EGameMenuId.MainMenu_BaseMenu, false, true, true);
            CSingleton<CZombieKiller>.Instance.OnCloseGunSelectToMenu();
        }
        public void button_CloseActualMenu()
        {
            CSingleton<CMainMenuController>.Instance.menuManager.CloseCurrentMenu();
        }
        public void button_BuyMenu()
        {
            CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu((int)EGameMenuId.MainMenu_BuyMenu, false, true, true);
        }
        public void button_ShopMenu()
        {
            CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu((int)EGameMenuId.MainMenu_GunSelect, true, true);
            CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu((int)EGameMenuId.MainMenu_ShopMenu, false, true, true);
        }

        /// <summary>
        /// Level changes refresh the gun select controller so its view matches the new level.
        /// </summary>
        public void button_LevelUp()
        {
            CSingleton<CZombieKiller>.Instance.LevelIncrement();
            CSingleton<CMainMenuController>.Instance.gunSelectController.Refresh();
        }
        public void button_LevelDown()
        {
            CSingleton<CZombieKiller>.Instance.LevelDecrement();
            CSingleton<CMainMenuController>.Instance.gunSelectController.Refresh();
        }
        public void button_Money()
        {
        }

        public void ShowRewardMenu()
        {
            // The reward is tied to the popup's close event rather than its opening, so it is
            // granted when the player dismisses the popup.
            CSingleton<CMainMenuController>.Instance.menuManager.OpenPopup((int)EGameMenuId.MainMenu_Reward).OnMenuClose += AddInstalledGameReward;
        }

        void AddInstalledGameReward()
        {
            CGunSelectController ctrl = CSingleton<CMainMenuController>.Instance.gunSelectController;
            // The coin amount comes from the game config and is tagged as an install reward.
            ctrl.coinsController.AddCoins(CScriptableSingleton<CConfigGame>.Instance.GetInstallRewardCoin(),ETypeOfAddCoins.InstallGame);
            CSingleton<CMainMenuController>.Instance.effectsManager.InstallRewardEffect();
        }

        public void button_FreeMoney()
        {
            freeMoneyRewardedAdButton.OnClickFreeMoneyButton();
        }
        #endregion

        /// <summary>
        /// Requests hints in a fixed order. Gun info comes first, and the play tip only when that
        /// left no hint active. The upgrade hint follows on day 2 exactly, the shop tip from day 11
        /// on, and the money button hint from the configured day on. For example, on day 11 with
        /// the shop button day set to 5, both the shop tip and money button hints are requested.
        /// </summary>
        void TryShowHints(EGameMenuId pActualMenuForced = EGameMenuId.None)
        {
            CHintManager hintManager = CSingleton<CMainMenuController>.Instance.hintManager;
            hintManager.actualMenuForced = pActualMenuForced;
            hintManager.SetActiveHint((int)EHintGroupIndex._02_GUN_INFO);
            if (!hintManager.isAnyHintActive)
            {
                hintManager.SetActiveHint((int)EHintGroupIndex._04_HINT_PLAY_TIP);
            }
            if (CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay() == 2)
            {
                CSingleton<CMainMenuController>.Instance.hintManager.SetActiveHint((int)EHintGroupIndex._05_GUNUPGRADE);
            }
            if (CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay() >= 11)
            {
                CSingleton<CMainMenuController>.Instance.hintManager.SetActiveHint((int)EHintGroupIndex._06_SHOP_TIP);
            }
            if (CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay() >= CScriptableSingleton<CConfigGame>.Instance.GetDaySinceShopButtonVisible())
            {
                CSingleton<CMainMenuController>.Instance.hintManager.SetActiveHint((int)EHintGroupIndex._07_MONEY_BUTTON);
            }
        }
    }
}
