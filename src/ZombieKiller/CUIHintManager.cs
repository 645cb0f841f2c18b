/*
 * Handles buttons and taps on the hint overlays. Each handler performs the real menu action,
 * advances the active hint group by one part and, where one hint leads to another, clears the
 * active flag or requests the next hint. A tap anywhere advances only parts that are not
 * action-driven. On the revolver's first upgrade, the upgrade handlers only refresh the hint's
 * copied button; a later press finishes hint 2.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ZombieKiller
{
    public class CUIHintManager : CExtendedMonoBehaviour, IPointerDownHandler
    {
        [SerializeField] private CHintManager hintManager;
        [SerializeField] private CUIGunMenu cuiGunMenu;
        [SerializeField] public CUIGunSelectorMenu cuiGunSelectMenu;
        [SerializeField] public CMultiplayerMenu cMultiplayerMenu;
        [SerializeField] private CPanelBelowController panelBelow;

        [SerializeField] private CHintWeaponPropertyCopy buttonDamage;
        [SerializeField] private CHintWeaponPropertyCopy buttonAmmo;
        [SerializeField] private CHintWeaponPropertyCopy buttonSpread;
        [SerializeField] private CHintWeaponPropertyCopy buttonReloading;

        private bool firstUpgrade = true;

        private void Awake()
        {
            var revolver =
                CSingleton<CZombieKiller>.Instance.GetPlayerData().weapons[EWeaponId.Revolver];
            // True only when none of the four revolver upgrade levels is above 1; an already
            // upgraded revolver therefore finishes hint 2 on the first press.
            firstUpgrade = !(revolver.levelAmmo > 1
                             || revolver.levelDamage > 1
                             || revolver.levelReloading > 1
                             || revolver.levelSpread > 1);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Passes false, so only parts advanced by a tap, not by a button, move on.
            hintManager.activeHint.GetActivePart().ShowNextPart(false);
        }

        public void button_hint_1_buyGun()
        {
            cuiGunMenu.button_BuyGun();
            hintManager.activeHint.GetActivePart().ShowNextPart();
            // Requested after ShowNextPart, which clears the active flag when the step closes the
            // hint, because SetActiveHint refuses while a hint is active.
            hintManager.SetActiveHint(CHintManager.HINT_2_UPGRADE);
        }

        public void button_hint_2_upgradeDamage()
        {
            panelBelow.button_Damage();

            // On the first press the new damage values are mirrored onto the hint's copy and the
            // hint stays open; any later press finishes it. The other three upgrade handlers
            // follow the same pattern.
            if (firstUpgrade)
            {
                buttonDamage.RefreshValue();
                firstUpgrade = false;
            }
            else
            {
                FinishHint2_Upgrade();
            }
        }

        public void button_hint_2_upgradeAmmo()
        {
            panelBelow.button_Ammo();

            if (firstUpgrade)
            {
                buttonAmmo.RefreshValue();
                firstUpgrade = false;
            }
            else
            {
                FinishHint2_Upgrade();
            }
        }

        public void button_hint_2_upgradeSpread()
        {
            panelBelow.button_Spread();

            if (firstUpgrade)
            {
                buttonSpread.RefreshValue();
                firstUpgrade = false;
            }
            else
            {
                FinishHint2_Upgrade();
            }
        }

        public void button_hint_2_upgradeRealoading()
        {
            panelBelow.button_Reloading();

            if (firstUpgrade)
            {
                buttonReloading.RefreshValue();
                firstUpgrade = false;
            }
            else
            {
                FinishHint2_Upgrade();
            }
        }

        public void button_hint_3_LevelSelect()
        {
            cuiGunSelectMenu.button_LevelSelectMapButton();
            hintManager.activeHint.GetActivePart().ShowNextPart();
        }

        private void FinishHint2_Upgrade()
        {
            hintManager.activeHint.GetActivePart().ShowNextPart();
            hintManager.SetActiveHint(CHintManager.HINT_3_START_GAME);

            // If the active group is still hint 4, meaning hint 3 was not opened, hint 4 is stored
            // as complete and the flag is cleared so other menus can open.
            if (hintManager.activeHint.GetGroupIndex() == CHintManager.HINT_4_UPGRADE_2)
            {
                hintManager.isAnyHintActive = false;
                CSingleton<CZombieKiller>.Instance.HintDataManager.SetHintGroupComplete(
                    CHintManager.HINT_4_UPGRADE_2, true);
            }
        }

        public void button_hint_nextGun()
        {
            cuiGunMenu.button_SetPrevGun();
            hintManager.activeHint.GetActivePart().ShowNextPart();
        }

        public void button_hint_buy2ndGun()
        {
            cuiGunMenu.button_BuyGun();
            hintManager.activeHint.GetActivePart().ShowNextPart();
            // Cleared explicitly so that the following request for hint 6 is not turned away by
            // SetActiveHint.
            CSingleton<CMainMenuController>.Instance.hintManager.isAnyHintActive = false;
            hintManager.SetActiveHint(CHintManager.HINT_6_GO_TO_SHOP);
        }

        public void button_hint_6_goToShop()
        {
            cuiGunSelectMenu.button_ShopMenu();
            hintManager.activeHint.GetActivePart().ShowNextPart();
            CSingleton<CMainMenuController>.Instance.hintManager.isAnyHintActive = false;
        }

        public void button_hint_7_getFreeGift()
        {
            // Enables the shop's gift button and clicks it, then stores hints 6 and 7 as complete
            // together.
            CHourBonusButtonGift shopItem = CSingleton<CMainMenuController>.Instance.shopMenuController.GetShopItemFromList(EShopItemID.None, true).giftButton;
            shopItem.gameObject.SetActive(true);
            shopItem.button_OnButtonClick();
            hintManager.activeHint.GetActivePart().ShowNextPart();
            CSingleton<CMainMenuController>.Instance.hintManager.isAnyHintActive = false;

            CSingleton<CZombieKiller>.Instance.HintDataManager.SetHintGroupComplete(CHintManager.HINT_6_GO_TO_SHOP, true);
            CSingleton<CZombieKiller>.Instance.HintDataManager.SetHintGroupComplete(CHintManager.HINT_7_GET_FREE_GIFT, true);
        }

        public void button_hint_8_goMultiplayer()
        {
            hintManager.activeHint.GetActivePart().ShowNextPart();
            CSingleton<CMainMenuController>.Instance.hintManager.isAnyHintActive = false;
            // Stores hint 8 as complete, which is what later lets hint 9 pass its display rule.
            hintManager.AdditionalHintAction(CHintManager.HINT_8_GO_TO_MULTIPLAYER);
            cMultiplayerMenu.button_GoToMultiplayerFromMap();
        }
    }
}
