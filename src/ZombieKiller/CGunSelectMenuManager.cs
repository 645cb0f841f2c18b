/*
 * Drives the gun select screen: it keeps an index into an ordered array of gun objects, shows only
 * the gun at that index, and draws the lock, purchase and upgrade panels for it. The saved index
 * lives in the game settings; SetActualGun writes it and GetActualGun reads it back into the
 * field, so most helpers follow the stored value rather than the field. Purchases go through the
 * coins controller's SpendCoins and, on success, change the weapon record in the weapon data
 * manager and then re-run the refresh methods. Guns must be bought in array order: a locked gun is
 * buyable only when the one before it is unlocked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    /// <summary>
    /// Ma na starosti GunSelectMenu scenu.
    /// </summary>
    public class CGunSelectMenuManager : CExtendedMonoBehaviour
    {
        #region unity inspector
        /// <summary>
        /// Order matters: the array index is the selection index, the arrows step through it, and a
        /// locked gun becomes buyable only after the gun before it is unlocked. Each entry needs a
        /// CWeaponInfo component.
        /// </summary>
        [Header("Gun select - list of guns"), SerializeField, Tooltip("Povinne. Doplni se pole vsech zbrani.")]
        GameObject[] guns;

        [Space(5), Header("Gun select UI references"), SerializeField, Tooltip("Povinne. Ref na block s infem o zbrani.")]
        GameObject panelBelow;
        [SerializeField, Tooltip("Povinne. Ref na block s infem o nedostupne zbrani.")]
        GameObject lockedBlock;
        [SerializeField, Tooltip("Povinne. Refferencia na časť locked blocku pracujucou z nakupom.")]
        GameObject lockedBlockBuyPart;
        [SerializeField, Tooltip("Povinne. Refferencia lock Image locked blocku.")]
        Image lockImage;
        [SerializeField, Tooltip("Povinne. Refferencia na locked info tooltip.")]
        GameObject gunLockedInfo;
        [SerializeField, Tooltip("Povinné. Nápověda pro nákup další zbraně.")]
        GameObject nextGunAvailableInfo;

        [Space(10), SerializeField, Tooltip("Povinne. Ref gun select left button.")]
        public Button leftGunSelectButton;
        [SerializeField, Tooltip("Povinne. Ref gun select right button.")]
        public Button rightGunSelectButton;

        [Space(5), Header("Gun select controllers"), SerializeField, Tooltip("Povinne. Ref na block s infem o zbrani.")]
        public CPanelBelowController panelBelowController;

        [Flags]
        public enum EGunPack : byte
        {
            Desert = 0,
            AK47 = 1,
            M4A1 = 2
        }
        #endregion

        /// <summary>
        /// Index of the shown gun in guns; GetActualGun and GetPreviousGun overwrite it from the
        /// saved settings, and SetActualGun wraps it into 0..guns.Length-1.
        /// </summary>
        int actualGun;
        /// <summary>
        /// Config of the shown gun, set by RefreshActualGun; the Buy methods read its prices and
        /// maxLevel, so it has to be refreshed after every index change.
        /// </summary>
        public CConfigPlayerWeaponShooter actualGunInfo;

        [SerializeField, Tooltip("Rotator gun modelu.")]
        SolvoTix.CModelRotator modelRotator;

        void Awake()
        {
            // An empty array is only logged; the loop below then does nothing.
            if (guns.Length < 1)
            {
                SolvoTix.CDebug.LogError("Nejsou nastavene zadne zbrane !!");
            }

            // Starts with every gun hidden so that only the one RefreshActualGun activates is
            // visible.
            for (var i = 0; i < guns.Length; i++)
            {
                guns[i].SetActive(false);
            }
        }

        void Start()
        {
            // Restores the gun saved in settings; this also sets actualGunInfo, which the panel
            // calls below need.
            SetActualGun(SolvoTix.CSingleton<CZombieKiller>.Instance.settings.Actualgun);
            TestToUnlockedGun();

            RefreshPanelInfo();
            RefreshNextGunAvailableInfo();
            // Re-evaluates the next-gun hint whenever the coin balance changes, since the hint
            // depends on whether the player can afford the next gun.
            SolvoTix.CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.OnChangeCoins += RefreshNextGunAvailableInfo;
            panelBelowController.SetGunInfo(actualGunInfo);
        }

        void RefreshNextGunAvailableInfo()
        {
            // No hint past the last gun: with 4 guns and actualGun 3, 3 + 1 >= 4, so the hint is
            // hidden before guns[4] would be read.
            if(actualGun + 1 >= guns.Length)
            {
                nextGunAvailableInfo.SetActive(false);
                return;
            }

            EWeaponId actualGunToCheck = GetActualCWeaponInfo().gun;
            CPlayerWeaponData actualGunData = SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(actualGunToCheck);
            // Stays int.MaxValue when the next gun's config is not a shooter config, so the
            // affordability check below is made against that value.
            int costFullGun = int.MaxValue;
            EWeaponId nextGunToCheck = guns[actualGun + 1].GetComponent<CWeaponInfo>().gun;

            if (GetConfigPlayerWeapon(nextGunToCheck) is CConfigPlayerWeaponShooter)
            {
                CConfigPlayerWeaponShooter pConfigPlayerWeaponShooter = (CConfigPlayerWeaponShooter)GetConfigPlayerWeapon(nextGunToCheck);
                costFullGun = pConfigPlayerWeaponShooter.costFullGun;
            }

            CPlayerWeaponData nextGunData = SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(nextGunToCheck);
            bool nextGunIsUnlocked = nextGunData.unlocked;
            bool availableToBuyNextIfPlayerHaveCoins = SolvoTix.CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.IsHaveCoins(costFullGun);

            // The hint shows only when all four hold: the shown gun is owned, the next one is not,
            // the next one is not the pistol, and IsHaveCoins accepts the next gun's full price.
            // Example: viewing an owned gun at index 0 while the locked gun at index 1 costs 500
            // and IsHaveCoins(500) is true shows the hint.
            if (actualGunData.unlocked && !nextGunIsUnlocked && nextGunToCheck != EWeaponId.Pistol && availableToBuyNextIfPlayerHaveCoins)
            {
                nextGunAvailableInfo.SetActive(true);
            }
            else
            {
                nextGunAvailableInfo.SetActive(false);
            }
        }

        /// <summary>
        /// Relative step; SetActualGun wraps the result, so -1 from index 0 goes to the last gun.
        /// The duration delays hiding the gun that was shown.
        /// </summary>
        public void SwapActualGun(int pIndexIncrement, float pGunChangeDuration = 0)
        {
            SetActualGun(actualGun + pIndexIncrement, pGunChangeDuration);
        }

        public void BeforeSwapGunAction()
        {
            panelBelowController.StopBuyGunButtonPulse();
        }

        public void AfterSwapGunAction()
        {
            CheckWeaponIndexInGunSelect();
            // Dragging rotates whatever transform is set here, so it has to follow the selection.
            modelRotator.ObjectToRotate = guns[actualGun].transform;
        }

        public void BuyGun()
        {
            // SpendCoins decides the purchase; when it returns false nothing else here runs,
            // including the unlock.
            if (SolvoTix.CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.SpendCoins(actualGunInfo.costFullGun))
            {
                SolvoTix.CSingleton<CMainMenuController>.Instance.effectsManager.BuyWeaponEffect();
                // The record is changed and then handed back through SetPlayerWeaponData to store
                // the unlock.
                CPlayerWeaponData playerWeaponData = SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(GetActualCWeaponInfo().gun);
                playerWeaponData.unlocked = true;
                SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.SetPlayerWeaponData(GetActualCWeaponInfo().gun, playerWeaponData);
                SolvoTix.CSingleton<CGoogleAnalyticsZK>.Instance.LogGBBuyGun(GetActualCWeaponInfo().gun.ToString(), SolvoTix.CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay());

                // One achievement per listed gun type; other guns unlock none.
                if (GetActualCWeaponInfo().gun == EWeaponId.AK47)
                {
                    SolvoTix.CSingleton<CZombieKiller>.Instance.googlePlayServices.UnlockAchievement("<ACHIEVEMENT_ID_AK47>");
                }
                else if(GetActualCWeaponInfo().gun == EWeaponId.M4A1)
                {
                    SolvoTix.CSingleton<CZombieKiller>.Instance.googlePlayServices.UnlockAchievement("<ACHIEVEMENT_ID_M4A1>");
                }
                else if(GetActualCWeaponInfo().gun == EWeaponId.Uzi)
                {
                    SolvoTix.CSingleton<CZombieKiller>.Instance.googlePlayServices.UnlockAchievement("<ACHIEVEMENT_ID_UZI>");
                }
                              
                if (SolvoTix.CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode)
                {
                    // Sends the 1-based position of the gun in the list, so index 2 is sent as 3.
                    SolvoTix.CSingleton<CGoogleAnalyticsZK>.Instance.firstPassPrefs.SendBuyGunFirstPass(GetActualCWeaponInfo().gun.ToString(), actualGun + 1);
                }
                // Redraws the lock block now that the gun is owned.
                TestToUnlockedGun();
            }
        }

        public void BuyDamage()
        {
            // The cost is read for the current level even at max level, but is spent only when the
            // level can still rise.
            int cost = SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetDamageWeaponLevelCost(actualGunInfo.WeaponID);
            bool maxLevel = false;

            // Example: with maxLevel 5 and levelDamage 5 this check is true, and the && below
            // short-circuits so SpendCoins is not called.
            if(SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(actualGunInfo.WeaponID).levelDamage >= actualGunInfo.maxLevel)
            {
                maxLevel = true;
            }

            if (!maxLevel && SolvoTix.CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.SpendCoins(cost))
            {
                CPlayerWeaponData playerWeaponData = SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(GetActualCWeaponInfo().gun);
                // Raises the level by exactly one per purchase; RefreshActualGun then reloads the
                // config and RefreshPanelInfo redraws the panel with the new values.
                playerWeaponData.levelDamage++;
                SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.SetPlayerWeaponData(GetActualCWeaponInfo().gun, playerWeaponData);
                RefreshActualGun();
                RefreshPanelInfo();
            }
        }

        public void BuyAmmo()
        {
            int cost = SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetAmmoWeaponLevelCost(actualGunInfo.WeaponID);
            bool maxLevel = false;

            // Same flow as BuyDamage, for the ammo level.
            if (SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(actualGunInfo.WeaponID).levelAmmo >= actualGunInfo.maxLevel)
            {
                maxLevel = true;
            }

            if (!maxLevel && SolvoTix.CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.SpendCoins(cost))
            {
                CPlayerWeaponData playerWeaponData = SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(GetActualCWeaponInfo().gun);
                playerWeaponData.levelAmmo++;
                SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.SetPlayerWeaponData(GetActualCWeaponInfo().gun, playerWeaponData);
                RefreshActualGun();
                RefreshPanelInfo();
            }
        }

        public void BuySpread()
        {
            int cost = SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetSpreadWeaponLevelCost(actualGunInfo.WeaponID);
            bool maxLevel = false;

            // Same flow as BuyDamage, for the spread level.
            if (SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(actualGunInfo.WeaponID).levelSpread >= actualGunInfo.maxLevel)
            {
                maxLevel = true;
            }

            if (!maxLevel && SolvoTix.CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.SpendCoins(cost))
            {
                CPlayerWeaponData playerWeaponData = SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(GetActualCWeaponInfo().gun);
                playerWeaponData.levelSpread++;
                SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.SetPlayerWeaponData(GetActualCWeaponInfo().gun, playerWeaponData);
                RefreshActualGun();
                RefreshPanelInfo();
            }
        }

        public void BuyReloading()
        {
            int cost = SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetReloadingWeaponLevelCost(actualGunInfo.WeaponID);
            bool maxLevel = false;

            // Same flow as BuyDamage, for the reloading level.
            if (SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(actualGunInfo.WeaponID).levelReloading >= actualGunInfo.maxLevel)
            {
                maxLevel = true;
            }

            if (!maxLevel && SolvoTix.CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.SpendCoins(cost))
            {
                CPlayerWeaponData playerWeaponData = SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(GetActualCWeaponInfo().gun);
                playerWeaponData.levelReloading++;
                SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.SetPlayerWeaponData(GetActualCWeaponInfo().gun, playerWeaponData);
                RefreshActualGun();
                RefreshPanelInfo();
            }
        }

        public bool IsPossibleBuyDamage()
        {
            return true;
        }

        public GameObject GetActualGun()
        {
            // Re-reads the saved index first, so the returned gun follows settings.Actualgun and
            // the field is overwritten with it.
            actualGun = SolvoTix.CSingleton<CZombieKiller>.Instance.settings.Actualgun;
            return guns[actualGun];
        }

        public bool GunsAreInitialized()
        {
            // False for a null or empty array; CUIGunMenu checks this before swapping guns.
            if (guns == null || guns.Length == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns previous gun from the list of guns. If we are on start of the list, we get null for left gun.
        /// </summary>
        public GameObject GetPreviousGun(int numGunsBeforeActual)
        {
            actualGun = SolvoTix.CSingleton<CZombieKiller>.Instance.settings.Actualgun;

            // Example: saved index 1 and numGunsBeforeActual 2 give -1, so null is returned
            // instead of reading out of range.
            if (actualGun - numGunsBeforeActual >= 0)
            {
                return guns[actualGun - numGunsBeforeActual];
            }

            return null;
        }

        public void RefreshPanelInfo()
        {
            // Re-enables the map control that CUIGunMenu disables while a gun slides; CUIGunMenu
            // calls this method when each slide tween completes.
            panelBelowController.openMap.enabled = true;
            panelBelowController.SetGunInfo(actualGunInfo);
            // Also updates the lock block; the price is set only for a gun not yet owned.
            bool unlocked = TestToUnlockedGun();

            if (!unlocked)
            {
                panelBelowController.SetCostForBuyGun(actualGunInfo.costFullGun);
            }
        }

        /// <summary>
        /// Takes gun from parameter and set it as actualGun and visible gun. Left and right gun(s) is set invisible. 
        /// </summary>
        void SetActualGun(int pGunIndex, float pGunChangeDuration = 0)
        {
            // The old index is captured before the field changes, so the timer hides the gun that
            // was shown even though actualGun already points at the new one.
            int actualGunCache = actualGun;
            this.Timer(() =>
            {
                guns[actualGunCache].SetActive(false);
            }, pGunChangeDuration);

            actualGun = pGunIndex;
            AfterSwapGunAction();

            // Wraps around: with 3 guns, -1 becomes 2 and 3 becomes 0.
            if (actualGun < 0)
            {
                actualGun = guns.Length - 1;
            }
            if (actualGun > guns.Length - 1)
            {
                actualGun = 0;
            }

            // The saved index is written before RefreshActualGun because the helpers it reaches
            // through GetActualGun read settings.Actualgun, not the field.
            SolvoTix.CSingleton<CZombieKiller>.Instance.SetLastGunInGunSelectMenu(actualGun);
            SolvoTix.CSingleton<CZombieKiller>.Instance.settings.Actualgun = actualGun;

            RefreshActualGun();
        }

        public void RefreshActualGun()
        {
            RefreshNextGunAvailableInfo();

            // Only shooter configs are accepted; any other config logs an error and returns before
            // the gun is activated or chosen for the next game.
            if (GetConfigPlayerWeapon(guns[actualGun].GetComponent<CWeaponInfo>().gun) is CConfigPlayerWeaponShooter)
            {
                actualGunInfo = (CConfigPlayerWeaponShooter)GetConfigPlayerWeapon(guns[actualGun].GetComponent<CWeaponInfo>().gun);
            }
                 
            else
            {
                SolvoTix.CDebug.LogError("CGunSelectMenuManager -> RefreshActualGun -> config is not CConfigPlayerWeaponProjectile");
                return;
            }

            // Made visible here; hiding the previous gun is left to the timer in SetActualGun.
            guns[actualGun].SetActive(true);

            //aktualizuju zbranek, kterou budu hrat v dalsi hre -> do singletonu
            SolvoTix.CSingleton<CZombieKiller>.Instance.selectedWeaponsForGame = new EWeaponId[] { actualGunInfo.WeaponID };
        }

        /// <summary>
        /// Tests if we are buying weapons in order of pack. 
        /// </summary>
        bool TestToUnlockedGun()
        {
            // Decision for a locked gun, checked in order: no previous gun (index 0) means
            // buyable; previous gun owned means buyable; otherwise not buyable, with the locked
            // tooltip shown when the gun two back is owned or does not exist. Example: guns A, B,
            // C with only A owned, viewing C: B is locked and A is owned, so C shows the tooltip
            // but cannot be bought.
            bool unlocked = SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(GetActualCWeaponInfo().gun).unlocked;
            bool availableToBuy = false;
            bool showTooltipLocked = false;

            //ak bude zbran odmknuta, nie je potreba testovat dalej
            if (!unlocked)
            {
                //zelezne pravidlo pro povoleni k nakupu je jesli je odemknuta predesla zbran
                if (GetPreviousCWeaponInfo(1) != null)
                {
                    if (SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(GetPreviousCWeaponInfo(1).gun).unlocked)
                    {
                        availableToBuy = true;
                    }
                    else
                    {
                        availableToBuy = false;

                        if (GetPreviousCWeaponInfo(2) != null)
                        {
                            if (SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(GetPreviousCWeaponInfo(2).gun).unlocked)
                            {
                                showTooltipLocked = true;
                            }
                            else
                            {
                                showTooltipLocked = false;
                            }
                        }
                        else
                        {
                            showTooltipLocked = true;
                        }
                    }
                }
                else
                {
                    availableToBuy = true;
                    showTooltipLocked = false;
                }
            }

            // An owned gun reaches here with both flags false; SetAvailableGun checks unlocked
            // first, so they are ignored.
            SetAvailableGun(unlocked, availableToBuy, showTooltipLocked);
            return unlocked;
        }

        /// <summary>
        /// Method determines if we can buy gun or not.
        /// </summary>
        void SetAvailableGun(bool unlocked, bool availableToBuy, bool showTooltipLocked)
        {
            // Three states: owned shows the info panel; buyable shows the locked block without the
            // lock image and enables purchase; otherwise the lock image shows, purchase is
            // disabled and the tooltip follows the flag.
            if (unlocked)
            {
                lockedBlock.SetActive(false);
                lockImage.gameObject.SetActive(true);
                lockedBlockBuyPart.SetActive(true);
                gunLockedInfo.SetActive(false);
                panelBelow.SetActive(true);
            }
            else if (availableToBuy)
            {
                lockedBlock.SetActive(true);
                lockImage.gameObject.SetActive(false);
                gunLockedInfo.SetActive(false);
                panelBelowController.EnablePurchaseOfGun(true);
                lockedBlockBuyPart.SetActive(true);
                panelBelow.SetActive(false);
            }
            else
            {
                lockedBlock.SetActive(true);

                if (showTooltipLocked)
                {
                    gunLockedInfo.SetActive(true);
                }
                else
                {
                    gunLockedInfo.SetActive(false);
                }
                lockImage.gameObject.SetActive(true);
                panelBelowController.EnablePurchaseOfGun(false);
                lockedBlockBuyPart.SetActive(true);
                panelBelow.SetActive(false);
            }
        }

        #region helping methods for gunSelectMenuManager object

        public CWeaponInfo GetActualCWeaponInfo()
        {
            return GetActualGun().GetComponent<CWeaponInfo>();
        }

        /// <summary>
        /// Returns weapon info of the gun numGunsBeforeActual positions before the actual gun, or null.
        /// </summary>
        CWeaponInfo GetPreviousCWeaponInfo(int numGunsBeforeActual)
        {
            if (GetPreviousGun(numGunsBeforeActual) != null)
            {
                return GetPreviousGun(numGunsBeforeActual).GetComponent<CWeaponInfo>();
            }
            else
            {
                return null;
            }
        }

        CConfigPlayerWeaponBase GetConfigPlayerWeapon(EWeaponId pWeaponId)
        {
            // Looks up the config by weapon id in the weapon data manager's dictionary;
            // RefreshActualGun and RefreshNextGunAvailableInfo need it to be a shooter config.
            return SolvoTix.CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[pWeaponId];
        }

        void CheckWeaponIndexInGunSelect()
        {
            // Hides the left arrow on the first gun and the right arrow on the last; with a single
            // gun both are hidden.
            if (actualGun == 0)
            {
                leftGunSelectButton.gameObject.SetActive(false);
            }
            else
            {
                leftGunSelectButton.gameObject.SetActive(true);
            }

            if (actualGun == guns.Length - 1)
            {
                rightGunSelectButton.gameObject.SetActive(false);
            }
            else
            {
                rightGunSelectButton.gameObject.SetActive(true);
            }
        }
        #endregion
    }
}
