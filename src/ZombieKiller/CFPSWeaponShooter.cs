/*
 * Drives a hitscan firearm held by the first-person player. It reads per-level damage, ammo,
 * reload time and spread from the weapon data manager, counts ammo, drives animator states, and
 * casts rays from the screen centre to deal damage. InitWeaponConfig must run first: it stores the
 * shooter config, asserts the inspector references, fills the ammo counters and sets the flags
 * that let Update work. Each frame Update follows the weapon controller's state. While Reloading
 * it counts down the timer set by StartReload, and while Attacking it fires at the configured rate
 * through Fire, which chains shell ejection, muzzle effects, ammo and HUD updates and one ray per
 * pellet. Dual weapons fire the second gun from a delayed coroutine, and in multiplayer reloads,
 * aim changes and hits are sent to other players by RPC.
 */
using System.Collections;
using SolvoTix;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

namespace ZombieKiller
{
    /// <summary>
    /// Needs an Animator on the same object. The animator used throughout is driven with named
    /// states such as Draw, Fire, Aim Fire, Reload and Death, and its speed is changed so clip
    /// lengths fit configured times.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class CFPSWeaponShooter : CFPSWeaponBase
    {
        /// <summary>
        /// Shooter-specific config set by InitWeaponConfig. Most members read it, so they must not
        /// run before that call.
        /// </summary>
        private CConfigPlayerWeaponShooter configWeapon;
        /// <summary>
        /// Seconds left in the current reload. Update counts it down only while the state is
        /// Reloading, and it stays at or below zero once a reload ends.
        /// </summary>
        private float reloadingTime;
        /// <summary>
        /// Full reload duration captured by StartReload. It is the base for the casing and
        /// second-sound thresholds in Update.
        /// </summary>
        private float reloadingTimeAtStart;

        /// <summary>
        /// Rounds in the magazine. For shop-item weapons it starts at the owned item count. As an
        /// ObscuredInt it is compared and changed like an int here.
        /// </summary>
        private ObscuredInt ammoActual;
        /// <summary>
        /// Magazine size that DoReload refills ammoActual to. CanReload refuses when ammoActual
        /// already equals it.
        /// </summary>
        private ObscuredInt ammoCartridge;
        /// <summary>
        /// Copied from the config in InitWeaponConfig. When false, SetAiming changes nothing and
        /// returns false, and weaponMeshRenderer is not asserted.
        /// </summary>
        private bool canGunAim;

        [SerializeField]
        [Tooltip("Nepovinne! If weapon in config cant aim")]
        private SkinnedMeshRenderer weaponMeshRenderer;

        /// <summary>
        /// Latch so the reload casings are ejected once per reload. WeaponActionAfterReloadingEnd
        /// clears it.
        /// </summary>
        private bool casingShellsEjectedOnReload;
        /// <summary>
        /// Shots fired in the current burst for SemiAutomaticBursts. ActionAfterFire increments it
        /// and OnIdleActions resets it to 0.
        /// </summary>
        private int semiAutoBulletCounter;

        /// <summary>
        /// InitialCheck overwrites this with configWeapon.dualWeapon, so the inspector value only
        /// matters until initialization.
        /// </summary>
        [SerializeField]
        [Tooltip("Nepovinne! Wanna dual weapon - implicit is false")]
        private bool secondWeapon;

        /// <summary>
        /// Delay in seconds between the main gun's shot and the second gun's shot.
        /// FireFromSecondWeapon waits it out.
        /// </summary>
        [SerializeField]
        [Tooltip("Nepovinne! if secondWeapon is false")]
        private float secondWeaponTimeToFire;

        /// <summary>
        /// When true, a reserve (ammoMaximal) feeds reloads and the HUD shows both counts. When
        /// false, every reload refills the magazine without drawing on any reserve.
        /// </summary>
        [Space(10)]
        [SerializeField]
        [Tooltip("Nepovinne! Wanna use maximal ammo or not - implicit is false")]
        private bool useMaximal;

        /// <summary>
        /// Reserve rounds taken from configWeapon.ammoMaximal. DoReload draws from it only when
        /// useMaximal is true, but CanReload requires it to be above zero in both cases.
        /// </summary>
        private ObscuredInt ammoMaximal;

        [Header("Animation clips")]
        [SerializeField]
        [Tooltip("Povinne! Reference to reload animation clip")]
        private AnimationClip reloadAnimationClip;

        [SerializeField]
        [Tooltip("Povinne! Reference to fire animation clip")]
        private AnimationClip fireAnimationClip;

        [SerializeField]
        [Tooltip("Povinne! Reference to aim fire animation clip")]
        private AnimationClip aimFireAnimationClip;

        [Header("Muzzleflash Holders")]
        [SerializeField]
        [Tooltip("Nepovinne! Implicit False")]
        private bool useMuzzleflash;

        [SerializeField]
        [Tooltip("Nepovinne! If useMuzzleflash false")]
        private SpriteRenderer sideMuzzleRenderer;

        [SerializeField]
        [Tooltip("Nepovinne! If useMuzzleflash false")]
        private SpriteRenderer topMuzzleRenderer;

        [SerializeField]
        [Tooltip("Nepovinne! If useMuzzleflash false")]
        private SpriteRenderer frontMuzzleRenderer;

        /// <summary>
        /// Sprites picked at random for both the side and the top muzzle renderers on each shot;
        /// the front renderer keeps its own sprite. The array must not be empty when useMuzzleflash
        /// is true, because MuzzleFlash indexes it.
        /// </summary>
        [SerializeField]
        [Tooltip("Nepovinne! If useMuzzleflash false")]
        private Sprite[] muzzleflashSideSprites;

        [Space(10)]
        [SerializeField]
        [Tooltip("Nepovinne! If useMuzzleflash = false || secondWeapon = false")]
        private SpriteRenderer sideMuzzleRendererSecondary;

        [SerializeField]
        [Tooltip("Nepovinne! If useMuzzleflash = false || secondWeapon = false")]
        private SpriteRenderer topMuzzleRendererSecondary;

        [SerializeField]
        [Tooltip("Nepovinne! If useMuzzleflash = false || secondWeapon = false")]
        private SpriteRenderer frontMuzzleRendererSecondary;

        [Header("Particle System")]
        [SerializeField]
        [Tooltip("Nepovinne! Implicit false")]
        private bool playSparks;

        [SerializeField]
        [Tooltip("Nepovinne! If playSparks false")]
        private ParticleSystem sparkParticles;

        [SerializeField]
        [Tooltip("Nepovinne! If playSparks false || secondWeapon = false")]
        private ParticleSystem sparkParticlesSecondary;

        [SerializeField]
        [Tooltip("Nepovinne! Implicit false")]
        private bool playSmoke;

        [SerializeField]
        [Tooltip("Nepovinne! If playSmoke false")]
        private ParticleSystem smokeParticles;

        [SerializeField]
        [Tooltip("Nepovinne! If playSmoke false || secondWeapon = false")]
        private ParticleSystem smokeParticlesSecondary;

        [Header("Laser Sight")]
        [SerializeField]
        [Tooltip("Nepovinne! Implicit false")]
        private bool useLaserSight;

        [SerializeField]
        [Tooltip("Nepovinne! If useLaserSight false")]
        private GameObject laserSight;

        /// <summary>
        /// Local Euler angles applied to the laser sight when not aiming, including at
        /// initialization. The field below holds the angles used while aiming.
        /// </summary>
        [Space(5)]
        [SerializeField]
        [Tooltip("Nepovinne! If useLaserSight false")]
        private Vector3 laserSightNonAimRotation;

        [Space(25)]
        [SerializeField]
        [Tooltip("Nepovinne! If useLaserSight false")]
        private Vector3 laserSightAimRotation;

        [Space(10)]
        [Header("Light Front")]
        [SerializeField]
        [Tooltip("Nepovinne! Implicit false")]
        private bool useLightFlash;

        [SerializeField]
        [Tooltip("Nepovinne! If useLightFlash false")]
        private Light lightFlash;

        [SerializeField]
        [Tooltip("Nepovinne! If useLightFlash false || secondWeapon = false")]
        private Light lightFlashSecondary;

        [Space(5)]
        [SerializeField]
        [Tooltip("Nepovinne! Implicit false")]
        private bool gunHaveFlashlight;

        /// <summary>
        /// Switched on or off together with the flash lights by the quality setting in
        /// SettingsLightCheck.
        /// </summary>
        [SerializeField]
        [Tooltip("Nepovinne! Enabled depending on settings")]
        private Light flashlightLight;

        [Header("Spawn points")]
        [SerializeField]
        [Tooltip("Povinne! Place from where bullet will spawn")]
        private Transform bulletSpawnpoint;

        [SerializeField]
        [Tooltip("Nepovinne! Place from where bullet will spawn on second weapon if secondWeapon = true")]
        private Transform bulletSpawnpointSecondary;

        /// <summary>
        /// Used as the pool index when taking casing objects. None turns off casing ejection
        /// entirely.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne! Choose type of casing for gun")]
        private ECasingShell casingShellType;

        /// <summary>
        /// One casing is spawned per transform in this array on every ejection, so two points give
        /// two casings per shot.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne! Place from where empty shell will spawn")]
        private Transform[] casingShellSpawnpoint;

        [SerializeField]
        [Tooltip("Nepovinne! Place from where empty shell will spawn if secondWeapon = true")]
        private Transform[] casingShellSpawnpointSecondary;

        /// <summary>
        /// Fraction of the reload time that must still remain when the casings drop. With a 3 s
        /// reload and 0.4, they eject when 1.2 s remain, that is 1.8 s in. Used only with
        /// ejectShellsOnReload.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne! when during reload percentage - Range (0 - 1)")]
        [Range(0, 1)]
        private float whenReleaseCoeff;

        /// <summary>
        /// When true, casings drop during the reload instead of on every shot, and Fire skips its
        /// own ejection.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne! Eject casing shells during reload")]
        private bool ejectShellsOnReload;

        [SerializeField]
        [Tooltip("Povinne! Should we use force on casing shells")]
        private bool useForceOnCasingShells = true;

        /// <summary>
        /// Bounds for the random force on each casing. The float overload of Random.Range can
        /// return either end.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne! Casing force - min")]
        private float casingForceMix = 40;

        [SerializeField]
        [Tooltip("Povinne! Casing force - max")]
        private float casingForceMax = 55;

        /// <summary>
        /// True throws casings up and to the right at 45 degrees. False throws them mostly upward
        /// and slightly backward.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne! force on casings default to right, if false than to behind")]
        private bool defaultDirection = true;

        [Space(10)]
        [SerializeField]
        [Tooltip("Povinne! Ejected casing shells have random rotation")]
        private bool casingShellsRandomRotation = true;

        [Header("Audio")]
        [Space(10)]
        [SerializeField]
        private bool wantSecondSoundOnReload;

        [SerializeField]
        [Tooltip("Povinne! Second sound during reload like closing shotgun")]
        private EGameReloadingSounds nextReloadingSoundsType;

        /// <summary>
        /// Same convention as whenReleaseCoeff: the second reload sound plays once the remaining
        /// time drops to this fraction of the total.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne! when during reload percentage - Range (0 - 1)")]
        [Range(0, 1)]
        private float secondSoundDuringReloadCoeff;
        /// <summary>
        /// Latch so the second reload sound plays once per reload.
        /// </summary>
        private bool secondSoundOnReloadPlayed;

        /// <summary>
        /// Copied from the config and passed, together with particlesPercentage, to every
        /// CPartialDamageHandler that a ray hits.
        /// </summary>
        private bool adjustNumberOfParticles;
        private float particlesPercentage;
        /// <summary>
        /// Handle of the pending AnimatorToDefaultSpeed coroutine, kept so Update can stop it when
        /// a new shot starts.
        /// </summary>
        private Coroutine animatorToDefaultSpeedCoroutine;

        /// <summary>
        /// Damage of one trigger pull before it is split across pellets. Progressive sniper ammo
        /// sold as a shop item uses the level's fixed weaponDamage on the SniperStreetRound map.
        /// Elsewhere it uses the map's sniperDamageMultiplier times the weapon's level damage, e.g.
        /// 1.5 × 40 = 60. Every other weapon uses the level damage as is. The value is re-evaluated
        /// on every read.
        /// </summary>
        private float WeaponDamage
        {
            get
            {
                if (progressiveDamage && weaponIsShopItem && configWeapon.shopItemID == EShopItemID.SniperAmmo)
                {
                    if (CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(
                            CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel()).mapName ==
                        EMap.SniperStreetRound)
                    {
                        return CSingleton<CZombieKiller>.Instance.levelController
                            .GetLevelInfo(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel())
                            .weaponDamage;
                    }

                    return CSingleton<CZombieKiller>.Instance.levelController.GetMapInfoForCurrentMap()
                               .sniperDamageMultiplier *
                           CSingleton<CZombieKiller>.Instance.weaponDataManager.GetWeaponDamageForActualLevel(
                               configWeapon.WeaponID);
                }

                return CSingleton<CZombieKiller>.Instance.weaponDataManager.GetWeaponDamageForActualLevel(
                    configWeapon.WeaponID);
            }
        }

        /// <summary>
        /// These wrappers query the data manager on each access, so no per-level stat is cached in
        /// this class.
        /// </summary>
        private int WeaponAmmo => CSingleton<CZombieKiller>.Instance.weaponDataManager.GetWeaponAmmoForActualLevel(
            configWeapon.WeaponID);

        private float WeaponReload => CSingleton<CZombieKiller>.Instance.weaponDataManager.GetWeaponReloadingForActualLevel(
            configWeapon.WeaponID);

        private float WeaponSpread => CSingleton<CZombieKiller>.Instance.weaponDataManager.GetWeaponSpreadForActualLevel(
            configWeapon.WeaponID);

        private int WeaponSpreadLevel =>
            CSingleton<CZombieKiller>.Instance.weaponDataManager.GetLevelOfSpread(configWeapon.WeaponID);

        /// <summary>
        /// Pushes the current counts to the HUD whenever the weapon object is enabled, for example
        /// when ActivateWeapon shows it.
        /// </summary>
        private void OnEnable()
        {
            AmmoToHud();
        }

        private void Update()
        {
            // Every 120th frame this re-sends the multi-bullet flag to the gameplay analyzer. It
            // comes before the early return, so it also runs while the weapon is switched off.
            if (Time.frameCount % 120 == 0 && configWeapon != null)
            {
                CSingleton<CGameController>.Instance.playerController.gameplayAnalyzer.UseMultipleBullets =
                    configWeapon.useMultipleBullets;
            }

            // Nothing below runs until InitWeaponConfig has succeeded, nor while the weapon is
            // switched off.
            if (!weaponInitialized || !weaponSwitchedOn)
            {
                return;
            }

            // Reload branch. The timer counts real seconds, and each one-off action is guarded by
            // a latch so it happens once per reload.
            if (WeaponController.State == EWeaponState.Reloading)
            {
                reloadingTime -= Time.deltaTime;
                if (ejectShellsOnReload && !casingShellsEjectedOnReload &&
                    reloadingTime <= reloadingTimeAtStart * whenReleaseCoeff)
                {
                    // For dual weapons both guns drop their casings on the same frame.
                    EjectShell();
                    if (secondWeapon)
                    {
                        EjectShell(true);
                    }

                    casingShellsEjectedOnReload = true;
                }

                if (wantSecondSoundOnReload && nextReloadingSoundsType != EGameReloadingSounds.None &&
                    reloadingTime <= reloadingTimeAtStart * secondSoundDuringReloadCoeff &&
                    nextReloadingSoundsType != EGameReloadingSounds.None && !secondSoundOnReloadPlayed)
                {
                    // The second sound gets a fixed 1f argument, where StartReload passes the
                    // computed animation speed.
                    CSingleton<CZombieKiller>.Instance.soundManager.PlayWeaponReloadSound2D(nextReloadingSoundsType,
                        1f);
                    secondSoundOnReloadPlayed = true;
                }

                // Ends the reload inside the branch. WeaponActionAfterReloadingEnd changes the
                // state and clears both latches.
                if (reloadingTime <= 0)
                {
                    WeaponActionAfterReloadingEnd();
                }
            }

            // Outside the state check, this finishes a reload when the timer has expired but a
            // latch is still set. That call clears both latches, so after a normal completion
            // above this does nothing.
            if (reloadingTime <= 0)
            {
                if (casingShellsEjectedOnReload || secondSoundOnReloadPlayed)
                {
                    WeaponActionAfterReloadingEnd();
                }
            }

            // Fire branch. nextAttack is an absolute time, and a shot needs a frame strictly past
            // it. With attackRate 0.1 and frames every 0.016 s, shots come about every 0.112 s.
            if (WeaponController.State == EWeaponState.Attacking && Time.time > nextAttack)
            {
                // Speed is reset and the idle coroutine stopped first. Otherwise a pending 0.4 s
                // reset could override the speed that EffectsOfFiring sets for the fire animation.
                SetAnimatorToDefault();
                if (animatorToDefaultSpeedCoroutine != null)
                {
                    StopCoroutine(animatorToDefaultSpeedCoroutine);
                }

                nextAttack = Time.time + configWeapon.attackRate;

                // StartFire only checks that a round remains. The second gun and ActionAfterFire
                // still run when the magazine is empty.
                if (StartFire())
                {
                    Fire();
                }

                // The coroutine fires the second gun after secondWeaponTimeToFire and re-checks
                // ammo at that point, so both guns draw from one magazine.
                if (secondWeapon)
                {
                    StartCoroutine(FireFromSecondWeapon());
                }

                ActionAfterFire();

                // DualDesertEagle is excluded here because FireFromSecondWeapon triggers its
                // reload after the second gun's shot.
                if (ammoActual == 0 && configWeapon.WeaponID != EWeaponId.DualDesertEagle)
                {
                    TriggerAutomaticReload();
                }
            }
        }

        /// <summary>
        /// Showing the weapon also reapplies its crosshair, which reads configWeapon. Activation
        /// with true must therefore come after InitWeaponConfig.
        /// </summary>
        public override void ActivateWeapon(bool pActivated)
        {
            if (pActivated)
            {
                gameObject.SetActive(true);
                SetInitialCrosshair();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Accepts only a CConfigPlayerWeaponShooter. Any other config logs an error and leaves the
        /// weapon uninitialized, so Update keeps returning early.
        /// </summary>
        public override void InitWeaponConfig(CConfigPlayerWeaponBase pWeaponConfig)
        {
            CConfigPlayerWeaponShooter tmpConfigWeaponShooter = pWeaponConfig as CConfigPlayerWeaponShooter;

            if (tmpConfigWeaponShooter != null)
            {
                configWeapon = tmpConfigWeaponShooter;
                canGunAim = configWeapon.aimEnabled;
                // InitialCheck needs configWeapon (it reads dualWeapon), and InitializeWeaponAmmo
                // needs weaponIsShopItem. That is why the assignments come in this order.
                InitialCheck();

                progressiveDamage = configWeapon.progressiveDamage;
                weaponIsShopItem = configWeapon.isShopItem;
                adjustNumberOfParticles = configWeapon.adjustNumberOfParticles;
                particlesPercentage = configWeapon.particlePercentage;

                InitializeWeaponAmmo();

                // GetValueOrDefault turns a missing spread for this crosshair into the default
                // value of its type.
                crosshairSpread = CSingleton<CGameController>.Instance.hud.crosshair
                    .GetCrosshairSpread((int) configWeapon.crosshair).GetValueOrDefault();
                CSingleton<CGameController>.Instance.playerController.gameplayAnalyzer.UseMultipleBullets =
                    configWeapon.useMultipleBullets;

                SettingsLightCheck();

                // These flags are set last, so Update only starts working once ammo, crosshair
                // data and lights are ready.
                weaponSwitchedOn = true;
                weaponInitialized = true;
            }
            else
            {
                CDebug.LogError("CFPSWeaponShooter -> InitWeaponConfig failed-> config is not CConfigPlayerWeaponProjectile");
            }
        }

        /// <summary>
        /// Sets the actual, magazine and reserve counts. On a sniper level, a shop-item weapon gets
        /// the weapon's level ammo rather than the owned item count; single player and tutorial
        /// read the level from the level controller, multiplayer from the arena. Otherwise shop
        /// items start with the owned count as both actual and magazine, and regular weapons with
        /// the level ammo. A shop item whose id is None only logs and leaves the counts unchanged.
        /// </summary>
        private void InitializeWeaponAmmo()
        {
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode ||
                CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode)
            {
                if (CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(
                        CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel()).levelType ==
                    ELevelType.Sniper && weaponIsShopItem)
                {
                    ammoActual = WeaponAmmo;
                    ammoCartridge = WeaponAmmo;
                    ammoMaximal = configWeapon.ammoMaximal;
                    return;
                }
            }
            else if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                if (CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetLevelType() == ELevelType.Sniper &&
                    weaponIsShopItem)
                {
                    ammoActual = WeaponAmmo;
                    ammoCartridge = WeaponAmmo;
                    ammoMaximal = configWeapon.ammoMaximal;
                    return;
                }
            }

            if (weaponIsShopItem)
            {
                if (configWeapon.shopItemID != EShopItemID.None)
                {
                    ammoActual = CSingleton<CZombieKiller>.Instance.ShopItemDataManager.GetPlayerShopItemData(
                        configWeapon.shopItemID).count;
                    ammoCartridge = CSingleton<CZombieKiller>.Instance.ShopItemDataManager.GetPlayerShopItemData(
                        configWeapon.shopItemID).count;
                    ammoMaximal = configWeapon.ammoMaximal;
                }
                else
                {
                    Debug.LogError(
                        "CFPSWeaponShooter ...Weapon is SHOPITEM but this.configWeapon.shopItemID == EShopItemID.None");
                }
            }
            else
            {
                ammoActual = WeaponAmmo;
                ammoCartridge = WeaponAmmo;
                ammoMaximal = configWeapon.ammoMaximal;
            }
        }

        /// <summary>
        /// Asserts the inspector references that each enabled feature needs, including the
        /// secondary ones for dual weapons, and puts the laser sight in its non-aim rotation.
        /// secondWeapon is replaced with the config's dualWeapon before the dual checks read it.
        /// </summary>
        private void InitialCheck()
        {
            if (canGunAim)
            {
                CAssert.IsAssigned(weaponMeshRenderer);
            }

            secondWeapon = configWeapon.dualWeapon;
            CAssert.IsAssigned(bulletSpawnpoint);
            if (secondWeapon)
            {
                CAssert.IsAssigned(bulletSpawnpointSecondary);
            }

            if (useMuzzleflash)
            {
                CAssert.IsAssigned(sideMuzzleRenderer);
                CAssert.IsAssigned(topMuzzleRenderer);
                CAssert.IsAssigned(frontMuzzleRenderer);
                if (secondWeapon)
                {
                    CAssert.IsAssigned(sideMuzzleRendererSecondary);
                    CAssert.IsAssigned(topMuzzleRendererSecondary);
                    CAssert.IsAssigned(frontMuzzleRendererSecondary);
                }
            }

            if (playSparks)
            {
                CAssert.IsAssigned(sparkParticles);
                if (secondWeapon)
                {
                    CAssert.IsAssigned(sparkParticlesSecondary);
                }
            }

            if (useLightFlash)
            {
                CAssert.IsAssigned(lightFlash);
                if (secondWeapon)
                {
                    CAssert.IsAssigned(lightFlashSecondary);
                }
            }

            if (gunHaveFlashlight)
            {
                CAssert.IsAssigned(flashlightLight);
            }

            if (useLaserSight)
            {
                CAssert.IsAssigned(laserSight);
                laserSight.transform.localEulerAngles = laserSightNonAimRotation;
            }

            if (playSmoke)
            {
                CAssert.IsAssigned(smokeParticles);
                if (secondWeapon)
                {
                    CAssert.IsAssigned(smokeParticlesSecondary);
                }
            }

            CAssert.IsAssigned(reloadAnimationClip);
            CAssert.IsAssigned(fireAnimationClip);
            CAssert.IsAssigned(aimFireAnimationClip);
        }

        /// <summary>
        /// Quality 0 turns the flash lights and flashlight off. Every other value, including ones
        /// outside 0 to 2, turns them on.
        /// </summary>
        public void SettingsLightCheck()
        {
            switch (CSingleton<CZombieKiller>.Instance.settings.Quality)
            {
                case 0:
                    EnableLights(false);
                    break;
                case 1:
                    EnableLights(true);
                    break;
                case 2:
                    EnableLights(true);
                    break;
                default:
                    EnableLights(true);
                    break;
            }
        }

        /// <summary>
        /// Returns whether a round is available. It starts nothing by itself.
        /// </summary>
        public bool StartFire()
        {
            return CheckAmmo();
        }

        /// <summary>
        /// Returning the controller to Idle is how bursts and single shots end, because Update only
        /// fires while the state is Attacking.
        /// </summary>
        public void StopFire()
        {
            CSingleton<CGameController>.Instance.playerController.weaponController.SetState(EWeaponState.Idle);
        }

        /// <summary>
        /// Shop-item weapons never reload through this check. Other weapons can reload when not
        /// already reloading, the reserve is above zero and the magazine is not full. ammoMaximal
        /// is checked even when useMaximal is false.
        /// </summary>
        public override bool CanReload()
        {
            if (weaponIsShopItem)
            {
                return false;
            }

            else
            {
                return WeaponController.State != EWeaponState.Reloading &&
                       ammoMaximal > 0 &&
                       ammoActual != ammoCartridge;
            }
        }

        public override void StartReload()
        {
            // Notifies the tutorial controller that the player reloaded, whatever the game mode.
            CSingleton<CGameController>.Instance.gameControlTutorial.PlayerReloadedGun();

            float clipLengthCoefficient = configWeapon.reloadClipLengthCoefficient;

            // animationSpeed is how far the used part of the clip must be stretched. A 2 s clip
            // with coefficient 0.75 uses 1.5 s, and a 3 s reload time then gives animationSpeed 2.
            float animationSpeed = WeaponReload / (reloadAnimationClip.length * clipLengthCoefficient);


            // This reduces to WeaponReload, 3 s in the example. The animator then plays at 1 / 2 =
            // 0.5, so the 1.5 s of clip lasts the full 3 s.
            reloadingTime = reloadAnimationClip.length * clipLengthCoefficient * animationSpeed;
            reloadingTimeAtStart = reloadingTime;
            animator.speed = 1 / animationSpeed;
            animator.Play("Reload");

            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                CSingleton<CGameController>.Instance.playerObject.PlayerPhotonView.RPC("GhostReload",
                    PhotonTargets.Others);
            }

            // The computed animationSpeed is also passed to the reload sound.
            CSingleton<CZombieKiller>.Instance.soundManager.PlayWeaponReloadSound2D(configWeapon.reloadingSoundsType,
                animationSpeed);
        }

        /// <summary>
        /// Takes the level type from the multiplayer arena or from the player's current map level,
        /// so the HUD layout matches both the weapon type and the mode.
        /// </summary>
        public override void CheckHudForWeaponType()
        {
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                CSingleton<CGameController>.Instance.hud.AdjustHudForWeaponType(
                    configWeapon.WeaponType, weaponIsShopItem,
                    CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetLevelType());
            }
            else
            {
                CSingleton<CGameController>.Instance.hud.AdjustHudForWeaponType(
                    configWeapon.WeaponType, weaponIsShopItem,
                    CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(
                            CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel())
                        .levelType);
            }
        }

        /// <summary>
        /// Marks the weapon active for Update and plays Draw from its start (layer -1, time 0) at
        /// normal speed.
        /// </summary>
        public override void DoSwitchOn()
        {
            weaponSwitchedOn = true;
            SetAnimatorToDefault();
            animator.Play("Draw", -1, 0f);
            CheckHudForWeaponType();
        }

        /// <summary>
        /// Clearing weaponSwitchedOn stops Update's reload and fire handling while the switch-off
        /// animation plays.
        /// </summary>
        public override void DoSwitchOff()
        {
            weaponSwitchedOn = false;
            SetAnimatorToDefault();
            animator.Play("SwitchOff", -1, 0f);
        }

        /// <summary>
        /// Both outcomes reset the sniper slider for sniper ammo. A survivor keeps the weapon
        /// switched on and idle. A death switches it off so Update stops, then plays Death.
        /// </summary>
        public override void OnGameEnd(bool pPlayerSurvived)
        {
            if (pPlayerSurvived)
            {
                if (weaponIsShopItem && configWeapon.shopItemID == EShopItemID.SniperAmmo)
                {
                    CSingleton<CGameController>.Instance.hud.sniperModeSliderController.ResetSliderToDefault();
                }

                SetAnimatorToDefault();
                animator.Play("Idle", -1, 0f);
            }
            else
            {
                if (weaponIsShopItem && configWeapon.shopItemID == EShopItemID.SniperAmmo)
                {
                    CSingleton<CGameController>.Instance.hud.sniperModeSliderController.ResetSliderToDefault();
                }

                weaponSwitchedOn = false;
                SetAnimatorToDefault();
                animator.Play("Death", -1, 0f);
            }
        }

        /// <summary>
        /// Only guns whose config allows aiming react. The return value is the new aiming state,
        /// and always false for guns that cannot aim. Aiming restarts the Aim animation, tells
        /// other players, opens the sniper view in the main game scene (its callback hides the
        /// weapon mesh), switches the weapon camera and rotates the laser sight.
        /// </summary>
        public override bool SetAiming(bool pState)
        {
            if (canGunAim)
            {
                if (pState)
                {
                    SetAnimatorToDefault();
                    animator.SetBool("isAiming", true);
                    animator.Play("Aim", -1, 0f);

                    if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
                    {
                        CSingleton<CGameController>.Instance.playerObject.PlayerPhotonView.RPC("GhostAimOn",
                            PhotonTargets.Others, true);
                    }

                    if (SceneManager.GetActiveScene().name.Equals(CScriptableSingleton<CConfigGame>.Instance
                            .mainGameSceneName))
                    {
                        CSingleton<CGameController>.Instance.hud.sniperModeSliderController.ShowSniperModeView(true,
                            () => { weaponMeshRenderer.enabled = false; }, 0.8f);
                    }

                    WeaponController.AimWithWeaponCamera(true);

                    if (useLaserSight)
                    {
                        laserSight.transform.localEulerAngles = laserSightAimRotation;
                    }
                }
                else
                {
                    SetAnimatorToDefault();
                    // The mesh is shown at once and again in the closing callback, so it is
                    // visible whether or not the sniper view runs.
                    weaponMeshRenderer.enabled = true;
                    animator.SetBool("isAiming", false);

                    if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
                    {
                        CSingleton<CGameController>.Instance.playerObject.PlayerPhotonView.RPC("GhostAimOn",
                            PhotonTargets.Others, false);
                    }

                    if (SceneManager.GetActiveScene().name.Equals(CScriptableSingleton<CConfigGame>.Instance
                            .mainGameSceneName))
                    {
                        CSingleton<CGameController>.Instance.hud.sniperModeSliderController.ShowSniperModeView(false,
                            () => { weaponMeshRenderer.enabled = true; }, 0.35f);
                    }

                    WeaponController.AimWithWeaponCamera(false);

                    if (useLaserSight)
                    {
                        laserSight.transform.localEulerAngles = laserSightNonAimRotation;
                    }
                }
            }

            return canGunAim ? pState : false;
        }

        /// <summary>
        /// Schedules the speed reset 0.4 s later and restarts burst counting. Only the latest
        /// coroutine handle is kept, so Update can stop only that one.
        /// </summary>
        public override void OnIdleActions()
        {
            animatorToDefaultSpeedCoroutine = StartCoroutine(AnimatorToDefaultSpeed());

            if (configWeapon.WeaponType == EWeaponType.Shooter)
            {
                switch (configWeapon.TypeOfShooting)
                {
                    case EProjectileType.Automatic:
                        break;
                    case EProjectileType.SemiAutomaticBursts:
                        semiAutoBulletCounter = 0;
                        break;
                    case EProjectileType.NonAutomatic:
                        break;
                }
            }
        }

        /// <summary>
        /// For None the crosshair is hidden and disabled. Otherwise the minimum spread is
        /// WeaponSpread / (v + v / crosshairSpread), where v is the visual recoil coefficient.
        /// Spread 4, v 2 and crosshairSpread 1 give 4 / (2 + 2) = 1.
        /// </summary>
        protected override void SetInitialCrosshair()
        {
            if (configWeapon.crosshair == ECrosshairType.None)
            {
                WeaponController.enabledCrosshair = false;
                CSingleton<CGameController>.Instance.hud.crosshair.SetVisibility(false);
            }
            else
            {
                WeaponController.enabledCrosshair = true;
                CSingleton<CGameController>.Instance.hud.crosshair.SetVisibility(true);
                CSingleton<CGameController>.Instance.hud.crosshair.EnableCrosshair((int) configWeapon.crosshair);
                CSingleton<CGameController>.Instance.hud.crosshair.SetMinimumSpread(
                    WeaponSpread / (configWeapon.visualRecoilCoefficient +
                                    configWeapon.visualRecoilCoefficient / crosshairSpread));
                // AddImpulse(0) adds no pulse. Its result plus the base spread becomes the cone
                // that ShootWithRaycast draws from.
                actualCrosshairSpread = WeaponSpread +
                                        CSingleton<CGameController>.Instance.hud.crosshair.AddImpulse(0);
                // The decrease speed grows with the spread upgrade level: base 2, level 3 and step
                // 0.5 give 2 + 3 × 0.5 = 3.5.
                CSingleton<CGameController>.Instance.hud.crosshair.SetDecreaseSpeed(configWeapon.decreasePulseSpeed +
                    WeaponSpreadLevel * configWeapon.AddDecreasePulseSpeed);
                CSingleton<CGameController>.Instance.hud.crosshair.SetIncreaseSpeed(configWeapon.increasePulseSpeed);
                CSingleton<CGameController>.Instance.hud.crosshair.SetMaximalRecoil(configWeapon.maximalRecoil);
            }
        }

        /// <summary>
        /// Going through Idle ends the attacking state before Reloading is requested, so Update's
        /// fire branch no longer runs.
        /// </summary>
        private void TriggerAutomaticReload()
        {
            CSingleton<CGameController>.Instance.playerController.weaponController.SetState(EWeaponState.Idle);
            CSingleton<CGameController>.Instance.playerController.weaponController.SetState(EWeaponState.Reloading);
        }

        /// <summary>
        /// Speed 1 undoes the stretching set by StartReload and EffectsOfFiring.
        /// </summary>
        private void SetAnimatorToDefault()
        {
            animator.speed = 1;
        }

        private void DoReload()
        {
            // Without a reserve, a reload always fills the magazine.
            if (!useMaximal)
            {
                ammoActual = ammoCartridge;
                AmmoToHud();
                CSingleton<CGameController>.Instance.playerController.gameplayAnalyzer.Reloads++;
            }
            else
            {
                // With enough reserve, exactly the missing rounds move. Magazine 30, 12 left and
                // reserve 50: 18 move, leaving reserve 32 and magazine 30.
                if (ammoMaximal >= ammoCartridge - ammoActual)
                {
                    ammoMaximal -= ammoCartridge - ammoActual;
                    ammoActual = ammoCartridge;
                    AmmoToHud();
                }
                else
                {
                    // With too little reserve, all of it moves. With reserve 10 in the same
                    // example, the magazine ends at 22 and the reserve at 0.
                    ammoActual += ammoMaximal;
                    ammoMaximal = 0;
                    AmmoToHud();
                }
            }
        }

        /// <summary>
        /// The HUD format follows useMaximal: magazine alone, or magazine and reserve.
        /// </summary>
        private void AmmoToHud()
        {
            if (!useMaximal)
            {
                CSingleton<CGameController>.Instance.hud.SetAmmo(ammoActual);
            }
            else
            {
                CSingleton<CGameController>.Instance.hud.SetAmmoWithMax(ammoActual, ammoMaximal);
            }
        }

        /// <summary>
        /// Restores normal animator speed after 0.4 s unless a reload is in progress. The reload's
        /// stretched speed must last until WeaponActionAfterReloadingEnd.
        /// </summary>
        private IEnumerator AnimatorToDefaultSpeed()
        {
            yield return new WaitForSeconds(0.4f);
            if (WeaponController.State != EWeaponState.Reloading)
            {
                SetAnimatorToDefault();
            }
        }

        /// <summary>
        /// Runs once per main-gun shot. The ammo check happens after the delay, so if the main gun
        /// emptied the magazine the second gun stays silent.
        /// </summary>
        private IEnumerator FireFromSecondWeapon()
        {
            yield return new WaitForSeconds(secondWeaponTimeToFire);
            if (StartFire())
            {
                Fire(true);
            }

            // Only DualDesertEagle triggers its automatic reload here, after both guns have had
            // their turn.
            if (ammoActual == 0 && configWeapon.WeaponID == EWeaponId.DualDesertEagle)
            {
                TriggerAutomaticReload();
            }
        }

        /// <summary>
        /// Each trigger pull takes one round and ejects one casing set, whatever the pellet count,
        /// while ShootWithRaycast runs numberBullets times for multi-bullet weapons.
        /// EffectsOfFiring runs before the rays, so its crosshair pulse already widens this shot's
        /// spread. Configs with any other weapon type do nothing here.
        /// </summary>
        private void Fire(bool pSecondWeaponFire = false)
        {
            if (configWeapon.WeaponType == EWeaponType.Shooter)
            {
                if (!ejectShellsOnReload)
                {
                    EjectShell(pSecondWeaponFire);
                }

                CreateMuzzle(pSecondWeaponFire);
                EffectsOfFiring(pSecondWeaponFire);
                DecreaseCurrentAmmo();
                CheckHudAfterFire();

                if (!configWeapon.useMultipleBullets)
                {
                    ShootWithRaycast(pSecondWeaponFire);
                }
                else
                {
                    for (var bulletNumb = 0; bulletNumb < configWeapon.numberBullets; bulletNumb++)
                    {
                        ShootWithRaycast(pSecondWeaponFire);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the sniper hint when firing without aiming in a single-player sniper level on a
        /// standalone platform.
        /// </summary>
        private void CheckHudAfterFire()
        {
            if (CSolvoTix.Platform.IsStandalone() &&
                CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode &&
                CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(
                    CSingleton<CZombieKiller>.Instance.playerData.GetMapLevel()).levelType == ELevelType.Sniper &&
                !CSingleton<CGameController>.Instance.playerController.weaponController.IsAiming)
            {
                CSingleton<CGameController>.Instance.hud.sniperHint.SetActive(true);
            }
        }

        /// <summary>
        /// Bursts end on the shot that reaches semiAutomaticNumberOfBullets, e.g. the third shot of
        /// a 3-round burst. Single-shot weapons stop after every shot. Automatic weapons keep
        /// firing while the state stays Attacking. The counter also rises when the magazine was
        /// empty.
        /// </summary>
        private void ActionAfterFire()
        {
            if (configWeapon.WeaponType == EWeaponType.Shooter)
            {
                switch (configWeapon.TypeOfShooting)
                {
                    case EProjectileType.Automatic:
                        break;
                    case EProjectileType.SemiAutomaticBursts:
                        semiAutoBulletCounter++;
                        if (semiAutoBulletCounter >= configWeapon.semiAutomaticNumberOfBullets)
                        {
                            StopFire();
                        }

                        break;
                    case EProjectileType.NonAutomatic:
                        StopFire();
                        break;
                }
            }
        }

        /// <summary>
        /// Leaves Reloading through None to Idle, passing true both times. It then refills and
        /// clears the latches, so the next reload repeats its casing and sound steps.
        /// </summary>
        private void WeaponActionAfterReloadingEnd()
        {
            CSingleton<CGameController>.Instance.playerController.weaponController.SetState(EWeaponState.None, true);
            CSingleton<CGameController>.Instance.playerController.weaponController.SetState(EWeaponState.Idle, true);
            SetAnimatorToDefault();
            DoReload();
            casingShellsEjectedOnReload = false;
            secondSoundOnReloadPlayed = false;
        }

        /// <summary>
        /// For each spawn point of the chosen gun, takes a pooled casing, places and rotates it,
        /// schedules its return to the pool after 4 s, activates it and pushes it with a random
        /// force. It then queues one casing sound per casing.
        /// </summary>
        private void EjectShell(bool pSecondWeaponFire = false)
        {
            if (casingShellType != ECasingShell.None)
            {
                Transform[] tmpCshellSpawn;
                if (pSecondWeaponFire)
                {
                    tmpCshellSpawn = casingShellSpawnpointSecondary;
                }
                else
                {
                    tmpCshellSpawn = casingShellSpawnpoint;
                }

                for (int index = 0; index < tmpCshellSpawn.Length; index++)
                {
                    GameObject cShellGameObject = CSingleton<CZombieKiller>.Instance.poolManager.CasingShells.Get<CCasingsShellsId>((int)casingShellType).gameObject;
                    cShellGameObject.transform.position = tmpCshellSpawn[index].position;

                    // Rotate turns relative to the casing's current rotation, while the random
                    // branch sets an absolute rotation.
                    if (casingShellsRandomRotation)
                        cShellGameObject.transform.rotation = Random.rotation;
                    else
                        cShellGameObject.transform.Rotate(new Vector3(-90, 0, 0));

                    CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(
                        CSingleton<CZombieKiller>.Instance.poolManager.CasingShells, cShellGameObject, 4);

                    cShellGameObject.SetActive(true);

                    // LookRotation of right + up points 45 degrees up and to the right. The other
                    // option, -0.3 forward + 1.5 up, points mostly up and a little back.
                    // Multiplying by Vector3.forward turns either into a unit direction for the
                    // force.
                    Quaternion tmpDirection;
                    if (defaultDirection)
                    {
                        tmpDirection = Quaternion.LookRotation(
                            transform.right +
                            transform.up);
                    }
                    else
                    {
                        tmpDirection = Quaternion.LookRotation(0.3f * (-transform.forward) +
                                                               1.5f * transform.up);
                    }

                    if (useForceOnCasingShells)
                        cShellGameObject.GetComponent<Rigidbody>().AddForce(
                            tmpDirection * Vector3.forward *
                            Random.Range(casingForceMix, casingForceMax));
                    StartCoroutine(CasingShellSound());
                }
            }
        }

        /// <summary>
        /// Each casing gets its own sound after 0.5 s, so several spawn points play several sounds.
        /// </summary>
        private IEnumerator CasingShellSound()
        {
            yield return new WaitForSeconds(0.5f);
            CSingleton<CZombieKiller>.Instance.soundManager.PlayWeaponCasingShellsSound2D(configWeapon.casingsShellsSoundsType);
        }

        /// <summary>
        /// Chooses the primary or secondary effect set. Nothing happens unless useMuzzleflash is
        /// on, and that flag therefore also gates sparks, smoke and the flash light.
        /// </summary>
        private void CreateMuzzle(bool pSecondWeaponFire)
        {
            if (useMuzzleflash)
            {
                if (!pSecondWeaponFire)
                {
                    StartCoroutine(MuzzleFlash(sideMuzzleRenderer, topMuzzleRenderer, frontMuzzleRenderer,
                        sparkParticles, smokeParticles, lightFlash));
                }
                else
                {
                    StartCoroutine(MuzzleFlash(sideMuzzleRendererSecondary, topMuzzleRendererSecondary,
                        frontMuzzleRendererSecondary, sparkParticlesSecondary, smokeParticlesSecondary,
                        lightFlashSecondary));
                }
            }
        }

        /// <summary>
        /// The debug infinite-ammo flag skips both the magazine decrement and the inventory use.
        /// Shop items on a sniper level return early, so no inventory is consumed and the HUD is
        /// not refreshed here. Other shop items spend one inventory item per shot, and once the
        /// inventory reaches zero the quick bar is called with EShopItemID.None.
        /// </summary>
        private void DecreaseCurrentAmmo()
        {
            if (!CScriptableSingleton<CConfigDebug>.Instance.infinityAmmo)
            {
                ammoActual--;
            }

            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                if (CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetLevelType() == ELevelType.Sniper &&
                    weaponIsShopItem)
                {
                    return;
                }
            }
            else
            {
                if (CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(
                        CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel()).levelType ==
                    ELevelType.Sniper && weaponIsShopItem)
                {
                    return;
                }
            }

            if (weaponIsShopItem && configWeapon.shopItemID != EShopItemID.None)
            {
                if (!CScriptableSingleton<CConfigDebug>.Instance.infinityAmmo)
                {
                    CSingleton<CZombieKiller>.Instance.ShopItemDataManager.UseShopItem(configWeapon.shopItemID);
                }

                CSingleton<CGameController>.Instance.hud.gameQuickBar.TryRefreshButtonWithID(configWeapon.shopItemID);

                if (CSingleton<CZombieKiller>.Instance.ShopItemDataManager
                        .GetPlayerShopItemData(configWeapon.shopItemID).count == 0)
                {
                    CSingleton<CGameController>.Instance.hud.gameQuickBar
                        .TryPlayActionOfButtonWithID(EShopItemID.None);
                }
            }

            AmmoToHud();
        }

        private bool CheckAmmo()
        {
            return ammoActual > 0;
        }

        /// <summary>
        /// Shot statistics count pellets, so a 6-bullet shotgun adds 6 per trigger pull. Only the
        /// main gun replays the fire animation, at speed 1 / (clip length × coefficient); a 0.5 s
        /// clip with coefficient 2 plays at speed 1. The fire sound gets a random value between 0.9
        /// and 1.1 each shot.
        /// </summary>
        private void EffectsOfFiring(bool pSecondWeaponFire)
        {
            if (configWeapon.crosshair != ECrosshairType.None)
            {
                actualCrosshairSpread = WeaponSpread +
                                        CSingleton<CGameController>.Instance.hud.crosshair.AddImpulse(
                                            configWeapon.crosshairPulse);
            }

            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                CSingleton<CGameController>.Instance.hud.evaluationMultiplayerController.AddShotsStat(
                    configWeapon.useMultipleBullets ? configWeapon.numberBullets : 1);
            }
            else
            {
                CSingleton<CGameController>.Instance.hud.evaluationController.AddShotsStat(
                    configWeapon.useMultipleBullets ? configWeapon.numberBullets : 1);
            }

            if (!pSecondWeaponFire)
            {
                float clipLengthCoefficient;
                float animationSpeed;

                if (WeaponController.IsAiming)
                {
                    clipLengthCoefficient = configWeapon.aimFireClipLengthCoefficient;
                    animationSpeed = aimFireAnimationClip.length * clipLengthCoefficient;
                    animator.speed = 1 / animationSpeed;
                    animator.Play("Aim Fire", -1, 0f);
                }
                else
                {
                    clipLengthCoefficient = configWeapon.fireClipLengthCoefficient;
                    animationSpeed = fireAnimationClip.length * clipLengthCoefficient;
                    animator.speed = 1 / animationSpeed;
                    animator.Play("Fire", -1, 0f);
                }
            }

            CSingleton<CZombieKiller>.Instance.soundManager.PlayWeaponFireSound2D(configWeapon.shootingSoundsType,
                Random.Range(0.9f, 1.1f));
        }

        /// <summary>
        /// Shows all three sprites, plays the enabled particle systems and turns on the flash light
        /// for 0.03 s, then hides the sprites and the light. The particle systems are left to
        /// finish on their own.
        /// </summary>
        private IEnumerator MuzzleFlash(SpriteRenderer pSideMuzzle, SpriteRenderer pTopMuzzle,
            SpriteRenderer pFrontMuzzle, ParticleSystem pSparks, ParticleSystem pSmoke, Light pLightFlash)
        {
            // The int overload of Random.Range excludes its upper bound, so every index of the
            // array can be chosen and none past it.
            pSideMuzzle.sprite = muzzleflashSideSprites[Random.Range(0, muzzleflashSideSprites.Length)];
            pTopMuzzle.sprite = muzzleflashSideSprites[Random.Range(0, muzzleflashSideSprites.Length)];

            pSideMuzzle.enabled = true;
            pTopMuzzle.enabled = true;
            pFrontMuzzle.enabled = true;

            if (playSparks)
            {
                pSparks.Play();
            }

            if (playSmoke)
            {
                pSmoke.Play();
            }

            if (useLightFlash)
            {
                pLightFlash.enabled = true;
            }

            yield return new WaitForSeconds(0.03f);

            if (useLightFlash)
            {
                pLightFlash.enabled = false;
            }

            pSideMuzzle.enabled = false;
            pTopMuzzle.enabled = false;
            pFrontMuzzle.enabled = false;
        }

        /// <summary>
        /// Handles one pellet. The ray starts at the camera's screen centre but aims along the
        /// weapon's forward direction, turned by a random angle. The tracer starts at the muzzle
        /// spawn point and is pushed toward the hit point or the end of the range.
        /// </summary>
        private void ShootWithRaycast(bool pSecondWeaponFire)
        {
            CSingleton<CGameController>.Instance.playerController.gameplayAnalyzer.Shots++;
            // Viewport (0.5, 0.5) with depth 0 gives the camera's own position at the screen
            // centre.
            Vector3 rayOrigin = CSingleton<CGameController>.Instance.fpsCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));
            Vector3 unFixedforward = transform.forward;

            Quaternion unSpreadedRotation = Quaternion.LookRotation(unFixedforward);
            Quaternion randomRotation = Random.rotation;
            // RotateTowards turns at most the given number of degrees toward a random orientation,
            // so the pellet leaves within actualCrosshairSpread degrees of the aim. With spread 3
            // the drawn limit lies between 0 and 3.
            Quaternion spreadedRotation = Quaternion.RotateTowards(unSpreadedRotation, randomRotation,
                Random.Range(0, actualCrosshairSpread));

            Vector3 rayDirection = spreadedRotation * Vector3.forward;
            RaycastHit hit;

            GameObject tracerGameObject =
                CSingleton<CZombieKiller>.Instance.poolManager.Projectile.Get<CProjectilePoolId>(1).gameObject;
            if (!pSecondWeaponFire)
            {
                tracerGameObject.transform.position = bulletSpawnpoint.position;
            }
            else
            {
                tracerGameObject.transform.position = bulletSpawnpointSecondary.position;
            }

            if (Physics.Raycast(rayOrigin, rayDirection, out hit, configWeapon.weaponRange))
            {
                var partialDamageHandler = hit.collider.GetComponent<CPartialDamageHandler>();
                var rigidBody = hit.collider.GetComponent<Rigidbody>();
                var hittableObject = hit.collider.GetComponent<CHittableObject>();
                var materialSound = hit.collider.GetComponent<CHitMaterialSound>();


                // Impact marks are left only on surfaces with no damage handling, outside layers
                // 10 and 13. Each mark is parented to the hit object so it moves with it, and
                // returns to the pool after 5 s.
                if ((partialDamageHandler == null) &&
                    (hittableObject == null) &&
                    (hit.collider.gameObject.layer != 10) &&
                    (hit.collider.gameObject.layer != 13))
                {
                    GameObject impactGameObject = CSingleton<CZombieKiller>.Instance.poolManager.Impact.Get<CImpactPoolId>(1).gameObject;
                    impactGameObject.transform.position = hit.point;
                    impactGameObject.transform.SetParent(hit.transform);
                    impactGameObject.transform.rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
                    impactGameObject.SetActive(true);

                    CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(
                        CSingleton<CZombieKiller>.Instance.poolManager.Impact, impactGameObject, 5);
                }

                // The physics push is split per pellet so a full spread matches one bullet:
                // hitForceItems 600 over 6 pellets gives 100 each.
                if (rigidBody != null && rigidBody.gameObject.layer != 10 &&
                    partialDamageHandler == null)
                {
                    if (configWeapon.useMultipleBullets)
                    {
                        rigidBody.AddForce(-hit.normal * (configWeapon.hitForceItems / configWeapon.numberBullets));
                    }
                    else
                    {
                        rigidBody.AddForce(-hit.normal * configWeapon.hitForceItems);
                    }
                }

                // Per-pellet damage is truncated after dividing: damage 50 over 6 pellets gives 8
                // each, 48 in total.
                if (partialDamageHandler != null)
                {
                    partialDamageHandler.HitPosition(hit.point, adjustNumberOfParticles, particlesPercentage);

                    if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
                    {
                        // The headshot multiplier stays 1 for the master client and comes from the
                        // handler for everyone else. The master flag is also passed on to the
                        // handler.
                        int headshotMultiplier = 1;
                        if (CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
                        {
                            headshotMultiplier = 1;
                        }
                        else
                        {
                            headshotMultiplier = partialDamageHandler.IsHeadshot()
                                ? partialDamageHandler.GetHeadshotMultiplier()
                                : 1;
                        }

                        if (configWeapon.useMultipleBullets)
                        {
                            partialDamageHandler.RecievePartialDamage(
                                (int) (WeaponDamage / configWeapon.numberBullets) * headshotMultiplier,
                                -rayDirection.normalized, 0f,
                                true, true, configWeapon.numberBullets,
                                CSingleton<CZombieKiller>.Instance.photonController.IsMaster);
                        }
                        else
                        {
                            partialDamageHandler.RecievePartialDamage((int) WeaponDamage * headshotMultiplier,
                                -rayDirection.normalized, 0, true,
                                true, 1, CSingleton<CZombieKiller>.Instance.photonController.IsMaster);
                        }
                    }
                    else
                    {
                        // Single player also passes hitForce, divided per pellet like the damage.
                        if (configWeapon.useMultipleBullets)
                        {
                            partialDamageHandler.RecievePartialDamage((int) (WeaponDamage / configWeapon.numberBullets),
                                -rayDirection.normalized, configWeapon.hitForce / configWeapon.numberBullets, true,
                                true, configWeapon.numberBullets);
                        }
                        else
                        {
                            partialDamageHandler.RecievePartialDamage((int) WeaponDamage, -rayDirection.normalized,
                                configWeapon.hitForce, true,
                                true);
                        }
                    }

                    // Successful shots are counted per pellet that hits a damage handler.
                    CSingleton<CGameController>.Instance.playerController.gameplayAnalyzer.SuccesfullShots++;
                }

                if (hittableObject != null)
                {
                    hittableObject.RecieveHit((int) WeaponDamage);
                }

                if (materialSound != null)
                {
                    materialSound.PlayHitSound();
                }

                // Every pellet that hits something is reported to other players with the ray,
                // damage, the target's view id (-1 when no enemy part was hit), this player's
                // nickname and the headshot flag. Misses send nothing.
                if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
                {
                    int headshotMultiplier = 1;
                    bool headshot = false;

                    if (partialDamageHandler != null)
                    {
                        headshot = partialDamageHandler.IsHeadshot();
                        if (headshot)
                        {
                            headshotMultiplier = partialDamageHandler.GetHeadshotMultiplier();
                        }
                    }

                    CSingleton<CGameController>.Instance.playerObject.PlayerPhotonView.RPC("GhostAttack",
                        PhotonTargets.Others, rayOrigin, rayDirection,
                        headshotMultiplier * (int) (WeaponDamage / configWeapon.numberBullets),
                        partialDamageHandler == null
                            ? -1
                            : partialDamageHandler.mainDamageHandler.enemyScript.PhotonView.viewID,
                        PhotonNetwork.player.NickName, headshot);
                }

                ShowRaycastedTrail(tracerGameObject, hit);
            }
            else
            {
                ShowNonRaycastedTrail(tracerGameObject, rayOrigin, rayDirection);
            }
        }

        private void ShowNonRaycastedTrail(GameObject pTrailGo, Vector3 pRayOrigin, Vector3 pRayDirection)
        {
            // The tracer returns to the pool after 0.3 s, whatever the distance.
            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(
                CSingleton<CZombieKiller>.Instance.poolManager.Projectile, pTrailGo, 0.3f);

            float tmpDistance =
                Vector3.Distance(pTrailGo.transform.position,
                    pRayOrigin + pRayDirection * configWeapon.weaponRange);

            // Tracers under 7 units from their target get no trail. Longer ones get a trail time
            // of distance / range × 0.13 s (0.2 / 2 × 1.3), so 50 units with range 100 gives 0.065
            // s.
            if (tmpDistance < 7)
            {
                pTrailGo.GetComponent<TrailRenderer>().time = 0;
            }
            else
            {
                pTrailGo.GetComponent<TrailRenderer>().time = tmpDistance / configWeapon.weaponRange * 0.2f / 2 * 1.3f;
            }

            pTrailGo.SetActive(true);
            // A miss sends the tracer toward the ray's end point at full weapon range. The force
            // scales with the remaining distance, so farther points get a stronger push.
            pTrailGo.GetComponent<Rigidbody>().AddForce(
                (pRayOrigin + pRayDirection * configWeapon.weaponRange - pTrailGo.transform.position) * 100);
        }

        /// <summary>
        /// Same as the miss case, with the hit point as the target.
        /// </summary>
        private void ShowRaycastedTrail(GameObject pTrailGo, RaycastHit pHit)
        {
            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(
                CSingleton<CZombieKiller>.Instance.poolManager.Projectile, pTrailGo, 0.3f);

            float tmpDistance = Vector3.Distance(pTrailGo.transform.position, pHit.point);

            if (tmpDistance < 7)
            {
                pTrailGo.GetComponent<TrailRenderer>().time = 0;
            }
            else
            {
                pTrailGo.GetComponent<TrailRenderer>().time = tmpDistance / configWeapon.weaponRange * 0.2f / 2 * 1.3f;
            }

            pTrailGo.SetActive(true);
            pTrailGo.GetComponent<Rigidbody>().AddForce((pHit.point - pTrailGo.transform.position) * 100);
        }

        /// <summary>
        /// Toggles the light objects themselves and skips any that are unassigned, so guns without
        /// lights need no references.
        /// </summary>
        private void EnableLights(bool enable)
        {
            if (lightFlash != null)
            {
                lightFlash.gameObject.SetActive(enable);
            }

            if (lightFlashSecondary != null)
            {
                lightFlashSecondary.gameObject.SetActive(enable);
            }

            if (flashlightLight != null)
            {
                flashlightLight.gameObject.SetActive(enable);
            }
        }

        void OnDestroy()
        {
        }
    }
}
