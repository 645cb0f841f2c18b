/*
 * Drives the panel under the gun selector: four stat rows with upgrade buttons, the buy-gun button
 * and the start button's level-type icons. SetGunInfo stores the shown gun and fills every row.
 * The upgrade handlers and refreshers read that stored gun, so SetGunInfo must run before any of
 * them. Start hooks RefreshPanels to the coin counter's change event, so upgrade and purchase
 * affordability is recomputed whenever coins change.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CPanelBelowController : CExtendedMonoBehaviour
    {
        #region Variables

        # region Nastavitelne

        [TooltipAttribute("")]
        [SerializeField]
        private CWeaponProperty damage;

        [TooltipAttribute("")]
        [SerializeField]
        private CWeaponProperty ammo;

        [TooltipAttribute("")]
        [SerializeField]
        private CWeaponProperty spread;

        [TooltipAttribute("")]
        [SerializeField]
        private CWeaponProperty reloading;

        [TooltipAttribute("Button na otevření mapy.")]
        [SerializeField]
        public Button openMap;

        #endregion

        //aktualni zobrazena zbran
        CConfigPlayerWeaponShooter gunInfo;




        [Space(10)]
        [TooltipAttribute("Povinne.")]
        [SerializeField]
        private Text costForBuyGun;

        [TooltipAttribute("Povinne.")]
        [SerializeField]
        private Button buyUnlockedButton;

        [Space(10)]
        [TooltipAttribute("Refference to start button")]
        [SerializeField]
        private Button startButton;

        [TooltipAttribute("Refference to start button Boss icon")]
        [SerializeField]
        private Image startButtonBossIcon;

        [TooltipAttribute("Refference to start button Bonus icon")]
        [SerializeField]
        private Image startButtonBonusIcon;

        /// <summary>
        /// Taken from the buy button's own object in Awake; the pulse methods below assume it
        /// exists.
        /// </summary>
        CScaleAnimationComponent buyUnlockedButtonAnimation;

        /// <summary>
        /// Purchase gate set by EnablePurchaseOfGun; the buy button is interactable only when this
        /// is true and the coins cover the cost.
        /// </summary>
        bool gunIsAvailableForPurchase = true;
        #endregion

        #region Unity events

        private void Awake()
        {
            buyUnlockedButtonAnimation = buyUnlockedButton.gameObject.GetComponent<CScaleAnimationComponent>();
        }
        public void Start()
        {
            CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.OnChangeCoins += RefreshPanels;
            RefreshStartButtonIcon();
        }
        #endregion

        /// <summary>
        /// Reads the level the player's map is on; when no level info is found, both icons keep
        /// their current state. The level type is a single value, so at most one of the two icons
        /// ends up shown.
        /// </summary>
        public void RefreshStartButtonIcon()
        {
            var actualLevelInfo = CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel());
            if(actualLevelInfo != null)
            {
                if(actualLevelInfo.levelType == ELevelType.Boss)
                {
                    startButtonBossIcon.gameObject.SetActive(true);
                }
                else
                {
                    startButtonBossIcon.gameObject.SetActive(false);
                }

                if (actualLevelInfo.levelType == ELevelType.Bonus)
                {
                    startButtonBonusIcon.gameObject.SetActive(true);
                }
                else
                {
                    startButtonBonusIcon.gameObject.SetActive(false);
                }
            }

        }

        #region GUI events/methods
        public void SetGunInfo(CConfigPlayerWeaponShooter pGunInfo)
        {
            gunInfo = pGunInfo;

            // Dual weapons show damage and damage gain doubled, e.g. a base damage of 15 is shown
            // as 30; the damage product is truncated to int before formatting.
            int dualMult = 1;
            if (CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[pGunInfo.WeaponID].dualWeapon)
                dualMult = 2;

            damage.value.text = CMenuEffect.GetNumber((int)(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetWeaponDamageForActualLevel(pGunInfo.WeaponID)* dualMult), "{0:#,0}");
            damage.price.text = CMenuEffect.GetNumber(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetDamageWeaponLevelCost(pGunInfo.WeaponID), "{0:#,0}");
            damage.valueAdd.text = CMenuEffect.GetPlusMinusNumberF(pGunInfo.damageAdd * dualMult);
            damage.progressbar.SetProgressLevel(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(pGunInfo.WeaponID).levelDamage);

            ammo.value.text = "" + CSingleton<CZombieKiller>.Instance.weaponDataManager.GetWeaponAmmoForActualLevel(pGunInfo.WeaponID);
            ammo.price.text = CMenuEffect.GetNumber(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetAmmoWeaponLevelCost(pGunInfo.WeaponID), "{0:#,0}");
            ammo.valueAdd.text = CMenuEffect.GetPlusMinusNumberF(pGunInfo.ammoAdd);
            ammo.progressbar.SetProgressLevel(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(pGunInfo.WeaponID).levelAmmo);

            // Spread is shown multiplied by 10 as a percentage, e.g. a spread of 2.5 reads "25%";
            // the gain uses the same factor.
            float percentSpreadMultiplier = 10;  

            spread.value.text = CSingleton<CZombieKiller>.Instance.weaponDataManager.GetWeaponSpreadForActualLevel(pGunInfo.WeaponID) * percentSpreadMultiplier + "%";
            spread.price.text = CMenuEffect.GetNumber(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetSpreadWeaponLevelCost(pGunInfo.WeaponID), "{0:#,0}");
            spread.valueAdd.text = CMenuEffect.GetPlusMinusNumberF(pGunInfo.spreadAdd * percentSpreadMultiplier);
            spread.progressbar.SetProgressLevel(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(pGunInfo.WeaponID).levelSpread);

            // Reload time is shown unscaled with an "s" suffix.
            reloading.value.text = CSingleton<CZombieKiller>.Instance.weaponDataManager.GetWeaponReloadingForActualLevel(pGunInfo.WeaponID) + "s";
            reloading.price.text = CMenuEffect.GetNumber(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetReloadingWeaponLevelCost(pGunInfo.WeaponID), "{0:#,0}");
            reloading.valueAdd.text = CMenuEffect.GetPlusMinusNumberF(pGunInfo.reloadingAdd);
            reloading.progressbar.SetProgressLevel(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(pGunInfo.WeaponID).levelReloading);

            // Enables or greys out the four upgrade buttons for this gun's current levels and
            // prices.
            RefreshBellowButtons();
        }



        /// <summary>
        /// Each upgrade handler checks the coins against the stat's cost at its current level. Only
        /// when that is affordable does it buy the upgrade through the gun select menu manager and
        /// play the matching coin effect; otherwise a click does nothing.
        /// </summary>
        public void button_Damage()
        {
            if (CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.IsHaveCoins(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetDamageWeaponLevelCost(gunInfo.WeaponID)))
            {
                CSingleton<CMainMenuController>.Instance.gunSelectController.gunSelectMenuManager.BuyDamage();
                CSingleton<CMainMenuController>.Instance.effectsManager.DamageButtonCurrencyEffect();
            }
        }
        public void button_Ammo()
        {
            if (CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.IsHaveCoins(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetAmmoWeaponLevelCost(gunInfo.WeaponID)))
            {
                CSingleton<CMainMenuController>.Instance.gunSelectController.gunSelectMenuManager.BuyAmmo();
                CSingleton<CMainMenuController>.Instance.effectsManager.AmmoButtonCurrencyEffect();
            }
        }
        public void button_Spread()
        {
            if (CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.IsHaveCoins(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetSpreadWeaponLevelCost(gunInfo.WeaponID)))
            {
                CSingleton<CMainMenuController>.Instance.gunSelectController.gunSelectMenuManager.BuySpread();
                CSingleton<CMainMenuController>.Instance.effectsManager.SpreadButtonCurrencyEffect();
            }
        }
        public void button_Reloading()
        {
            if (CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.IsHaveCoins(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetReloadingWeaponLevelCost(gunInfo.WeaponID)))
            {
                CSingleton<CMainMenuController>.Instance.gunSelectController.gunSelectMenuManager.BuyReloading();
                CSingleton<CMainMenuController>.Instance.effectsManager.ReloadingButtonCurrencyEffect();
            }
        }

        /// <summary>
        /// Shows the given price and recomputes the buy button with that price instead of the gun's
        /// full cost.
        /// </summary>
        public void SetCostForBuyGun(int pCost)
        {
            costForBuyGun.text = CMenuEffect.GetNumber(pCost, "{0:#,0}");
            RefreshBuyGunButton(pCost);
        }

        /// <summary>
        /// Stopping is separate from RefreshBuyGunButton, which turns interactability off but never
        /// stops a running pulse.
        /// </summary>
        public void StopBuyGunButtonPulse()
        {
            if (buyUnlockedButtonAnimation.ActivatedPulse())
            {
                buyUnlockedButtonAnimation.StopPulseInstant();
            }
        }
        #endregion

        #region Refreshers

        public void RefreshPanels()
        {
            RefreshBellowButtons();
            RefreshBuyGunButton();
        }

        /// <summary>
        /// RefreshPanels calls this parameterless overload; passing -1 makes the other overload
        /// fall back to the stored gun's costFullGun.
        /// </summary>
        void RefreshBuyGunButton()
        {
            RefreshBuyGunButton(-1);
        }
        /// <summary>
        /// Any negative cost selects costFullGun; other values, including 0, are used as given. The
        /// pulse is started only when it is not already running, so repeated refreshes do not
        /// restart it.
        /// </summary>
        void RefreshBuyGunButton(int pCost = -1)
        {
            int cost = pCost;
            if (cost < 0)
                cost = gunInfo.costFullGun;

            if (CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.IsHaveCoins(cost) && gunIsAvailableForPurchase == true)
            {
                buyUnlockedButton.interactable = true;
                if(buyUnlockedButtonAnimation.ActivatedPulse() == false)
                {
                    buyUnlockedButtonAnimation.StartPulse();
                }
            }
            else
            {
                buyUnlockedButton.interactable = false;
            }
        }

        /// <summary>
        /// Disabling takes effect at once. Re-enabling only lifts the gate: the button becomes
        /// interactable on the next RefreshBuyGunButton if coins suffice.
        /// </summary>
        public void EnablePurchaseOfGun(bool canPurchase)
        {
            gunIsAvailableForPurchase = canPurchase;
            if (canPurchase == false)
                buyUnlockedButton.interactable = false;
        }

        /// <summary>
        /// A stat counts as maxed when its level reaches or exceeds the gun's maxLevel, e.g.
        /// maxLevel 10 and level 10. The row then shows its max block and its button is disabled
        /// regardless of coins.
        /// </summary>
        void RefreshBellowButtons()
        {

            bool maxDamage = (CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(gunInfo.WeaponID).levelDamage >= gunInfo.maxLevel);
            bool maxAmmo = (CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(gunInfo.WeaponID).levelAmmo >= gunInfo.maxLevel);
            bool maxSpread = (CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(gunInfo.WeaponID).levelSpread >= gunInfo.maxLevel);
            bool maxReloading = (CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(gunInfo.WeaponID).levelReloading >= gunInfo.maxLevel);

            damage.Refresh(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetDamageWeaponLevelCost(gunInfo.WeaponID), maxDamage);

            ammo.Refresh(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetAmmoWeaponLevelCost(gunInfo.WeaponID), maxAmmo);

            spread.Refresh(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetSpreadWeaponLevelCost(gunInfo.WeaponID), maxSpread);

            reloading.Refresh(CSingleton<CZombieKiller>.Instance.weaponDataManager.GetReloadingWeaponLevelCost(gunInfo.WeaponID), maxReloading);
        }
        #endregion

    }
}
