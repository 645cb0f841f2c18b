/*
 * Builds the player's weapons for a session and routes every weapon action through one state value
 * (None, Idle, Attacking, Reloading, SwitchingOff, SwitchingOn). InitWeaponController must run
 * first. It calls InstantiateAllWeapons, which picks the weapons from a debug default, tutorial
 * mode, multiplayer arena rules or single-player level rules, appends the mode's shop-item
 * weapons, and parents, configures and hides each one. It then shows the first weapon. After that,
 * SetState gates each requested transition and calls the matching hook on ActualWeapon, SetAim
 * mirrors the weapon's aim answer, and SwitchToWeapon puts the current weapon away and brings
 * another out after a fixed delay.
 */
using SolvoTix;
using Beebyte.Obfuscator;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace ZombieKiller
{
    public class CFPSWeaponController : MonoBehaviour
    {
        /// <summary>
        /// Serializable so Unity can show and store a duration and speed modifier pair in the
        /// inspector when it is used as a field.
        /// </summary>
        [Serializable]
        public class CFireShake
        {
            public float duration, speedModificator;
        }

        #region FIELDS

        /// <summary>
        /// Dereferenced without a null check in AimWithWeaponCamera, so it must be assigned in the
        /// inspector before aiming with the weapon camera.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne.")]
        private Animator weaponCameraAnimator;

        /// <summary>
        /// Index into instantiatedGameWeapons of the weapon in hand. It starts at 0, which is why
        /// InitWeaponController picks the first created weapon, and only SwitchToWeapon changes it.
        /// </summary>
        private int actualWeaponIndex;
        private CFPSWeaponBase actualWeapon;

        /// <summary>
        /// Positions of the special weapons in instantiatedGameWeapons, written by
        /// InstantiateWeapon as Count - 1 when that weapon id is created. If an id is never created
        /// the field keeps its earlier value, 0 by default, which is also the first weapon's index.
        /// </summary>
        public int sniperWeaponIndex;
        public int grenadeWeaponIndex;
        public int firstAidKitIndex;
        public int knifeIndex;

        /// <summary>
        /// Holds whatever config the mode-specific part of InstantiateAllWeapons looked up last,
        /// captured before shop-item weapons are appended. It stays null if no config was looked up
        /// there.
        /// </summary>
        private CConfigPlayerWeaponBase lastNonSpecialWeaponConfig;
        /// <summary>
        /// Starts true. InitWeaponController sets it false when no weapon was created, and
        /// otherwise only EnableController changes it. While false, SetState drops requests unless
        /// forced and SetAim cannot start aiming.
        /// </summary>
        private bool enabledController = true;
        /// <summary>
        /// Weapons in creation order, mode weapons first and shop-item weapons after. Every stored
        /// index, and SwitchToWeapon's target, is a position in this list.
        /// </summary>
        private List<CFPSWeaponBase> instantiatedGameWeapons = new List<CFPSWeaponBase>();

        #endregion

        #region PROPERTIES

        public bool EnabledController { get { return enabledController; } }

        /// <summary>
        /// Written by SetState, or directly by InitWeaponController.
        /// </summary>
        public EWeaponState State { get; private set; }

        /// <summary>
        /// Holds what the weapon's SetAiming returned, so a weapon that refuses to aim keeps this
        /// false.
        /// </summary>
        public bool IsAiming { get; private set; }

        public CFPSWeaponBase ActualWeapon {
            get {
                return actualWeapon;
            }
            set {
                actualWeapon = value;
            }
        }

        /// <summary>
        /// Starting to aim needs the controller enabled and no reload in progress. SetAim skips
        /// this gate when dropping aim.
        /// </summary>
        private bool canAim {
            get {
                return State != EWeaponState.Reloading && enabledController;
            }
        }

        /// <summary>
        /// Only Reloading blocks Idle, even with the forced flag. A reload therefore ends by
        /// passing through another state such as None, SwitchingOff or SwitchingOn;
        /// EnableController with continueActualState false goes through None for this.
        /// </summary>
        private bool canIdle {
            get {
                return State != EWeaponState.Reloading;
            }
        }

        /// <summary>
        /// A reload starts only from Idle and only if the weapon agrees, and ActualWeapon must be
        /// non-null here. A second Reloading request during a reload fails the Idle check and is
        /// dropped.
        /// </summary>
        private bool canReload {
            get {
                return State == EWeaponState.Idle && ActualWeapon.CanReload();
            }
        }

        /// <summary>
        /// Attacking has no weapon hook in SetState, since weapons read State themselves. This gate
        /// only keeps Attacking from replacing Reloading.
        /// </summary>
        private bool canAttack {
            get {
                return State != EWeaponState.Reloading;
            }
        }

        /// <summary>
        /// Backing flag for enabledCrosshair, written by each weapon's crosshair setup.
        /// </summary>
        private bool _enabledCrosshair = true;
        public bool enabledCrosshair
        {
            get
            {
                return _enabledCrosshair;
            }
            set
            {
                _enabledCrosshair = value;
            }
        }

        #endregion

        #region PUBLIC_METHODS

        /// <summary>
        /// Must run before any method that touches ActualWeapon. State is set to None first. If the
        /// weapon list stays empty, the controller is disabled and ActualWeapon stays null.
        /// Otherwise the first weapon is shown and State is set to Idle directly, skipping
        /// SetState, so OnIdleActions is not called.
        /// </summary>
        public void InitWeaponController()
        {
            State = EWeaponState.None;

            InstantiateAllWeapons();

            if (instantiatedGameWeapons.Count == 0)
            {
                enabledController = false;
            }
            else
            {
                ActiveFirstGun();

                State = EWeaponState.Idle;
                // actualWeaponIndex is 0 on a first call, so this is the weapon ActiveFirstGun
                // just activated.
                ActualWeapon = instantiatedGameWeapons[actualWeaponIndex];
            }
        }

        /// <summary>
        /// Single entry for state changes. A request passes three gates in order: a disabled
        /// controller drops it unless importantStateFromWeaponMustFinish is set; SwitchingOff can
        /// only move to SwitchingOn, forced or not; SwitchingOn can only move to Idle unless
        /// forced. Then the target state's own check and weapon hook run, and State is written
        /// last, only if no case returned. Example: Attacking requested during SwitchingOff is
        /// dropped at the second gate and State stays SwitchingOff.
        /// </summary>
        public void SetState(EWeaponState pState, bool importantStateFromWeaponMustFinish = false)
        {
            if (!enabledController && !importantStateFromWeaponMustFinish)
            {
                return;
            }

            if (State == EWeaponState.SwitchingOff && pState != EWeaponState.SwitchingOn)
            {
                return;
            }

            if (State == EWeaponState.SwitchingOn && pState != EWeaponState.Idle && !importantStateFromWeaponMustFinish)
            {
                return;
            }

            switch (pState)
            {
                case EWeaponState.Idle:
                    if (!canIdle)
                    {
                        return;
                    }

                    // The weapon's idle hook runs on every accepted Idle request, including Idle
                    // to Idle.
                    actualWeapon.OnIdleActions();

                    break;
                case EWeaponState.Reloading:
                    if(canReload)
                    {
                        ActualWeapon.StartReload();

                        // Aim is dropped after the reload starts, so IsAiming is false while State
                        // is Reloading.
                        if (IsAiming)
                        {
                            SetAim(false);
                        }
                        break;
                    }
                    // A refused reload leaves State unchanged.
                    return;
                case EWeaponState.Attacking:

                    if (!canAttack)
                    {
                        return;
                    }
                    break;
                case EWeaponState.SwitchingOff:
                    // A weapon being put away never stays aimed, and SetAim(false) works even
                    // while the controller is disabled.
                    if(IsAiming)
                    {
                        SetAim(false);
                    }
                    ActualWeapon.DoSwitchOff();



                    break;
                case EWeaponState.SwitchingOn:

                    // SwitchingOn has no check of its own. The earlier gates accept it from any
                    // state except SwitchingOn itself, where the forced flag is needed.
                    ActualWeapon.DoSwitchOn();

                    break;
            }

            State = pState;
        }

        /// <summary>
        /// Only CFPSWeaponShooter weapons have their light settings rechecked. Other weapon types
        /// are skipped, and a null or empty list does nothing.
        /// </summary>
        public void ResetLightsSettingsOfWeapons()
        {
            if (instantiatedGameWeapons != null && instantiatedGameWeapons.Count > 0)
            {
                foreach (CFPSWeaponBase weapon in instantiatedGameWeapons)
                {
                    if(weapon is CFPSWeaponShooter)
                    {
                        ((CFPSWeaponShooter)weapon).SettingsLightCheck();
                    }
                }
            }
        }

        /// <summary>
        /// Change state between Idle and Aiming
        /// </summary>
        public void SetAim(bool pState)
        {
            // Setting the current aim value again does nothing.
            if (IsAiming == pState)
            {
                return;
            }

            // Turning aim on needs canAim. IsAiming then takes the weapon's answer, so a weapon
            // whose SetAiming returns false, such as the melee weapon, never sets it.
            if (canAim && pState)
            {
                DisableSliderHint();
                IsAiming = ActualWeapon.SetAiming(true);
            }

            // Turning aim off has no gate, so SetState can drop aim during a reload or while the
            // controller is disabled.
            if(!pState)
            {
                IsAiming = ActualWeapon.SetAiming(false);
            }
        }

        private void DisableSliderHint()
        {
            // Hides the sniper hint only in standalone builds, in single-player mode, on a level
            // whose type is Sniper. It runs each time aiming starts.
            if(CSolvoTix.Platform.IsStandalone() &&
                CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode // Other modes does not contain slider input
                && CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(CSingleton<CZombieKiller>.Instance.playerData.GetMapLevel()).levelType == ELevelType.Sniper)
            {
                CSingleton<CGameController>.Instance.hud.sniperHint.SetActive(false);
            }
        }

        public void AimWithWeaponCamera(bool pEnableAim)
        {
            if (pEnableAim)
            {
                // Layer -1 and normalized time 0 restart the state from its first frame on every
                // call, even if it is already playing.
                weaponCameraAnimator.Play("Aim", -1, 0);
            }
            else
            {
                weaponCameraAnimator.Play("LeaveAim", -1, 0);
            }
        }

        public void SwitchToWeapon(int pIndexTo, Action pActionOnComplete)
        {
            // Forced, so a disabled controller still puts the weapon away. If State is already
            // SwitchingOff, SetState drops this request, but the timer below is still scheduled.
            SetState(EWeaponState.SwitchingOff, true);

            // The swap runs 0.43 seconds later. It is skipped, together with the callback, if the
            // CGameController singleton no longer exists by then.
            this.Timer(() =>
            {
                if (!CSingleton<CGameController>.IsNull)
                {
                    actualWeapon.ActivateWeapon(false);

                    // pIndexTo is used unchecked as an index into instantiatedGameWeapons, so it
                    // must be within 0 to Count - 1.
                    actualWeapon = instantiatedGameWeapons[pIndexTo];
                    actualWeaponIndex = pIndexTo;

                    actualWeapon.ActivateWeapon(true);
                    // Both calls are forced: SwitchingOn is accepted after SwitchingOff, and Idle
                    // after SwitchingOn, so State ends as Idle even if the controller is disabled.
                    SetState(EWeaponState.SwitchingOn, true);
                    SetState(EWeaponState.Idle, true);

                    // pActionOnComplete is invoked without a null check, so callers must pass an
                    // action.
                    pActionOnComplete.Invoke();
                }
            }, 0.43f, true);
        }

        /// <summary>
        /// Turns weapon input on or off. With no weapons, only a special round changes the flag.
        /// The SetState calls run before enabledController is updated. So when a disabled
        /// controller is re-enabled, SetState's first gate drops them; when an enabled one is
        /// disabled, they still apply. The flag is written last.
        /// </summary>
        public void EnableController(bool pValue, bool continueActualState = true, bool gameEnd = false, bool pWin = false, bool specialRound = false)
        {
            if (instantiatedGameWeapons.Count == 0)
            {
                if (specialRound)
                {
                    enabledController = pValue;
                }
                return;
            }

            if (!continueActualState)
            {
                // Passing through None first clears Reloading, which would otherwise block the
                // Idle request.
                SetState(EWeaponState.None);
                SetState(EWeaponState.Idle);
            }
            else
            {
                // Keeping the current state only cancels a running attack, so a held attack stops
                // while a reload or switch carries on.
                if (State == EWeaponState.Attacking)
                {
                    SetState(EWeaponState.Idle);
                }
            }

            if (gameEnd)
            {
                // pWin tells the weapon whether the player survived, choosing its end-of-game
                // reaction.
                actualWeapon.OnGameEnd(pWin);
            }

            enabledController = pValue;
        }

        /// <summary>
        /// Returns last weapon id that is not special
        /// </summary>
        public EWeaponId GetLastNonSpecialWeaponId()
        {
            // None before InstantiateAllWeapons has run, or when it looked up no mode weapon
            // config.
            if (lastNonSpecialWeaponConfig == null)
            {
                return EWeaponId.None;
            }

            return lastNonSpecialWeaponConfig.WeaponID;
        }

        /// <summary>
        /// Return a string of current shooter upgrades levels, if weapon is melee or tool returns "WeaponIsMelee/Tools"
        /// </summary>
        public string ShooterTypeWeaponUpgrades()
        {
            if (lastNonSpecialWeaponConfig != null)
            {
                if (lastNonSpecialWeaponConfig is CConfigPlayerWeaponShooter)
                {
                    // Upgrade levels are read by weapon id for the last non-special weapon, not
                    // for the weapon in hand.
                    int damage = CSingleton<CZombieKiller>.Instance.weaponDataManager.GetLevelOfDamage(lastNonSpecialWeaponConfig.WeaponID);
                    int ammo = CSingleton<CZombieKiller>.Instance.weaponDataManager.GetLevelOfAmmo(lastNonSpecialWeaponConfig.WeaponID);
                    int spread = CSingleton<CZombieKiller>.Instance.weaponDataManager.GetLevelOfSpread(lastNonSpecialWeaponConfig.WeaponID);
                    int reload = CSingleton<CZombieKiller>.Instance.weaponDataManager.GetLevelOfReloading(lastNonSpecialWeaponConfig.WeaponID);

                    // Joined in the fixed order damage, ammo, spread, reload. Levels 3, 2, 0 and 1
                    // give 3,2,0,1.
                    StringBuilder weaponUpgradesString = new StringBuilder();
                    weaponUpgradesString.Append(damage).Append(",");
                    weaponUpgradesString.Append(ammo).Append(",");
                    weaponUpgradesString.Append(spread).Append(",");
                    weaponUpgradesString.Append(reload);

                    return weaponUpgradesString.ToString();
                }
                else
                {
                    return "WeaponIsMelee/Tools";
                }
            }
            else
            {
                // Returned before InstantiateAllWeapons has stored a config, or when it stored
                // none.
                return "NoConfigFile";
            }
        }

        #endregion

        #region PRIVATE_METHODS

        /// <summary>
        /// Picks the session's weapons by first match: a debug default weapon, then tutorial mode,
        /// then multiplayer arena rules, then single-player level rules. InstantiateWeapon creates
        /// each pick, then the mode's shop-item weapons are appended. configPlayerWeaponDic must
        /// hold every id it is indexed with. Each call appends to the existing list.
        /// </summary>
        private void InstantiateAllWeapons()
        {
            EWeaponId[] tempWeaponIds = CSingleton<CZombieKiller>.Instance.selectedWeaponsForGame;
            CConfigPlayerWeaponBase tempWeaponConfig = null;

            // A debug default weapon replaces all mode-specific weapons with that one weapon.
            if (CScriptableSingleton<CConfigDebug>.Instance.defaultWeapon != EWeaponId.None)
            {
                tempWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[CScriptableSingleton<CConfigDebug>.Instance.defaultWeapon];
                InstantiateWeapon(tempWeaponConfig.prefabToWeapon, tempWeaponConfig, CScriptableSingleton<CConfigDebug>.Instance.defaultWeapon);
            }
            else if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode)
            {
                tempWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[EWeaponId.TutorialGun];
                InstantiateWeapon(tempWeaponConfig.prefabToWeapon, tempWeaponConfig, EWeaponId.TutorialGun);
            }
            else if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                CConfigMultiplayerArena tempMapConfig = CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetConfig();

                // Multiplayer Bonus creates the Axe config and prefab but registers it under the
                // arena's requiredWeaponToPlay id, so the special index fields follow that id, not
                // the Axe.
                if (tempMapConfig.levelType == ELevelType.Bonus)
                {
                    EWeaponId tempWpnId = tempMapConfig.requiredWeaponToPlay;
                    tempWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[EWeaponId.Axe];
                    InstantiateWeapon(tempWeaponConfig.prefabToWeapon, tempWeaponConfig, tempWpnId);
                }
                else if (tempMapConfig.levelType == ELevelType.Sniper)
                {
                    // Sniper arenas do the same with the SniperSwissZFKar config and prefab.
                    // sniperWeaponIndex is set only if the required id is SniperSwissZFKar.
                    EWeaponId tempWpnId = tempMapConfig.requiredWeaponToPlay;
                    tempWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[EWeaponId.SniperSwissZFKar];
                    InstantiateWeapon(tempWeaponConfig.prefabToWeapon, tempWeaponConfig, tempWpnId);
                }
                else if (tempMapConfig.levelType == ELevelType.Normal)
                {
                    // Normal and Boss read the required weapon from the arena config for
                    // cachedMapIdOfMultiplayer rather than from tempMapConfig, and use it for both
                    // config and id. Any other level type creates nothing here.
                    tempWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic
                        [CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(
                            CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).requiredWeaponToPlay];
                    InstantiateWeapon(tempWeaponConfig.prefabToWeapon, tempWeaponConfig,
                        CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).requiredWeaponToPlay);
                }
                else if (tempMapConfig.levelType == ELevelType.Boss)
                {
                    tempWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic
                        [CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(
                            CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).requiredWeaponToPlay];
                    InstantiateWeapon(tempWeaponConfig.prefabToWeapon, tempWeaponConfig,
                        CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).requiredWeaponToPlay);
                }
            }
            else
            {
                // Single-player and any other mode use the level info for the player's current map
                // level.
                CSingleLevelInfo tempLevelInfo = CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel());
                if (tempLevelInfo.levelType == ELevelType.Bonus)
                {
                    EWeaponId tempWpnId = tempLevelInfo.weaponId;
                    // The lookup runs before the None check, so the dictionary must also hold an
                    // entry for None. When the level has no fixed weapon, the player's selected
                    // weapons are created instead.
                    tempWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[tempWpnId];
                    if (tempWpnId == EWeaponId.None)
                    {
                        for (int i = 0; i < tempWeaponIds.Length; i++)
                        {
                            tempWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[tempWeaponIds[i]];
                            InstantiateWeapon(tempWeaponConfig.prefabToWeapon, tempWeaponConfig, tempWeaponIds[i]);
                        }
                    }
                    else
                    {
                        // An exact CConfigPlayerWeaponMelee, not a subclass, gets the level's
                        // damage unless it is -1. This writes into the config object held by the
                        // dictionary, so every later reader of that entry sees the level damage.
                        if (tempWeaponConfig.GetType() == typeof(CConfigPlayerWeaponMelee)
                            && tempLevelInfo.weaponDamage != -1)
                        {
                            ((CConfigPlayerWeaponMelee)tempWeaponConfig).damage = tempLevelInfo.weaponDamage;
                        }
                        InstantiateWeapon(tempWeaponConfig.prefabToWeapon, tempWeaponConfig, tempWpnId);
                    }
                }
                else if (tempLevelInfo.levelType == ELevelType.Sniper)
                {
                    EWeaponId tempWpnId = tempLevelInfo.weaponId;
                    tempWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[tempWpnId];
                    if (tempWpnId == EWeaponId.None)
                    {
                        for (int i = 0; i < tempWeaponIds.Length; i++)
                        {
                            tempWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[tempWeaponIds[i]];
                            InstantiateWeapon(tempWeaponConfig.prefabToWeapon, tempWeaponConfig, tempWeaponIds[i]);
                        }
                    }
                    else
                    {
                        InstantiateWeapon(tempWeaponConfig.prefabToWeapon, tempWeaponConfig, tempWpnId);
                    }
                }
                else if (tempLevelInfo.levelType == ELevelType.Normal)
                {
                    // Normal and Boss levels create every weapon the player selected, in selection
                    // order.
                    for (int i = 0; i < tempWeaponIds.Length; i++)
                    {
                        tempWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[tempWeaponIds[i]];
                        InstantiateWeapon(tempWeaponConfig.prefabToWeapon, tempWeaponConfig, tempWeaponIds[i]);
                    }
                }
                else if(tempLevelInfo.levelType == ELevelType.Boss)
                {
                    for (int i = 0; i < tempWeaponIds.Length; i++)
                    {
                        tempWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[tempWeaponIds[i]];
                        InstantiateWeapon(tempWeaponConfig.prefabToWeapon, tempWeaponConfig, tempWeaponIds[i]);
                    }
                }
            }

            // When a loop ran, this is the config of the last selected weapon. The shop-item
            // configs below do not replace it.
            lastNonSpecialWeaponConfig = tempWeaponConfig;

            EWeaponId[] tempCurrentWeaponIdsForShopItems;

            // Multiplayer and the other modes take their shop-item weapons from separate arrays.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                tempCurrentWeaponIdsForShopItems = CSingleton<CZombieKiller>.Instance.weaponIdsForShopItemsMultiplayer;
            }
            else
            {
                tempCurrentWeaponIdsForShopItems = CSingleton<CZombieKiller>.Instance.weaponIdsForShopItems;
            }

            // Shop-item weapons follow the mode weapons, so their indices start at the mode weapon
            // count. For example, three selected weapons put the first shop item at index 3.
            for (int i = 0; i < tempCurrentWeaponIdsForShopItems.Length; i++)
            {
                tempWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[tempCurrentWeaponIdsForShopItems[i]];
                InstantiateWeapon(tempWeaponConfig.prefabToWeapon, tempWeaponConfig,
                    tempCurrentWeaponIdsForShopItems[i]);
            }
        }

        /// <summary>
        /// Creates one weapon as a child of this controller and records it in the list, and also in
        /// its index field for the four special ids. It then configures and hides the weapon. A
        /// later weapon with the same special id overwrites the earlier index.
        /// </summary>
        private void InstantiateWeapon(GameObject pPrefab, CConfigPlayerWeaponBase pConfigWeapon, EWeaponId pWeaponId)
        {
            GameObject tempInstantiatedWeapon = Instantiate(pPrefab, new Vector3(0, 0, 0), Quaternion.identity);
            // SetParent keeps the world pose by default, so the local rotation here and the local
            // position below are zeroed to place the weapon at the controller's origin.
            tempInstantiatedWeapon.transform.SetParent(transform);
            tempInstantiatedWeapon.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            instantiatedGameWeapons.Add(tempInstantiatedWeapon.GetComponent<CFPSWeaponBase>());
            if (pWeaponId == EWeaponId.SniperSwissZFKar)
            {
                sniperWeaponIndex = instantiatedGameWeapons.Count - 1;
            }

            if (pWeaponId == EWeaponId.Grenade)
            {
                grenadeWeaponIndex = instantiatedGameWeapons.Count - 1;
            }

            if (pWeaponId == EWeaponId.FirstAidKit)
            {
                firstAidKitIndex = instantiatedGameWeapons.Count - 1;
            }

            if (pWeaponId == EWeaponId.Knife)
            {
                knifeIndex = instantiatedGameWeapons.Count - 1;
            }

            // InitWeaponConfig runs while the object is still active. It is hidden last, so only
            // ActiveFirstGun or a switch shows a weapon.
            tempInstantiatedWeapon.GetComponent<CFPSWeaponBase>().InitWeaponConfig(pConfigWeapon);
            tempInstantiatedWeapon.transform.localPosition = CVector3.zero;
            tempInstantiatedWeapon.SetActive(false);
        }

        /// <summary>
        /// Assumes a non-empty list, which InitWeaponController checks. The null test also catches
        /// a prefab without a CFPSWeaponBase component, since GetComponent then returned null.
        /// </summary>
        private void ActiveFirstGun()
        {
            if (instantiatedGameWeapons[0] != null)
            {
                instantiatedGameWeapons[0].ActivateWeapon(true);
                instantiatedGameWeapons[0].CheckHudForWeaponType();
            }
        }

        #endregion
    }
}
