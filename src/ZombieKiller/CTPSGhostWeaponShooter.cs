/*
 * Drives a first-person shooting weapon's view model: it animates fire, reload, draw, aim and
 * death states, shows muzzle effects, ejects pooled casing shells and fires raycast shots.
 * InitWeaponConfig must run first with a shooter config. It stores the config, creates the audio
 * handle and sets the dual-weapon flag that most other paths read. Attack cancels any running
 * reload, fires the primary gun at once and starts a coroutine that fires the secondary after a
 * delay. Reload starts a countdown that Update decrements each frame, ejecting shells and playing
 * a second sound at set fractions before clearing the reload state at zero. Switching, game end
 * and attacking all end a running reload through the same reset path.
 */
using System.Collections;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    [RequireComponent(typeof(Animator))]
    public class CTPSGhostWeaponShooter : CTPSGhostWeaponBase
    {
        #region Private Declarations

        /// <summary>
        /// Assigned only by InitWeaponConfig; the fire, reload and sound paths dereference it, so
        /// none of them may run before a shooter config has been supplied.
        /// </summary>
        private CConfigPlayerWeaponShooter configWeapon;
        /// <summary>
        /// AudioSource returned by the reload sound call in StartReload, kept so an interrupted
        /// reload can stop its sound early.
        /// </summary>
        private AudioSource cacheReloadSound;

        #endregion

        #region Serialize Fields

        /// <summary>
        /// InitialCheck asserts all three clips; their lengths scale the animator speed for reload
        /// and fire.
        /// </summary>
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
        private bool useMuzzleflash = false;
        [SerializeField]
        [Tooltip("Nepovinne! If useMuzzleflash false")]
        private SpriteRenderer sideMuzzleRenderer;
        [SerializeField]
        [Tooltip("Nepovinne! If useMuzzleflash false")]
        private SpriteRenderer topMuzzleRenderer;
        [SerializeField]
        [Tooltip("Nepovinne! If useMuzzleflash false")]
        private SpriteRenderer frontMuzzleRenderer;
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
        private bool playSparks = false;
        [SerializeField]
        [Tooltip("Nepovinne! If playSparks false")]
        private ParticleSystem sparkParticles;
        [SerializeField]
        [Tooltip("Nepovinne! If playSparks false || secondWeapon = false")]
        private ParticleSystem sparkParticlesSecondary;
        [SerializeField]
        [Tooltip("Nepovinne! Implicit false")]
        private bool playSmoke = false;
        [SerializeField]
        [Tooltip("Nepovinne! If playSmoke false")]
        private ParticleSystem smokeParticles;
        [SerializeField]
        [Tooltip("Nepovinne! If playSmoke false || secondWeapon = false")]
        private ParticleSystem smokeParticlesSecondary;
        [Header("Light Front")]
        [SerializeField]
        [Tooltip("Nepovinne! Implicit false")]
        private bool useLightFlash = false;
        [SerializeField]
        [Tooltip("Nepovinne! If useLightFlash false")]
        private Light lightFlash;
        [SerializeField]
        [Tooltip("Nepovinne! If useLightFlash false || secondWeapon = false")]
        private Light lightFlashSecondary;
        [Space(5)]
        [SerializeField]
        [Tooltip("Nepovinne! Implicit false")]
        private bool gunHaveFlashlight = false;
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
        [SerializeField]
        [Tooltip("Povinne! Choose type of casing for gun")]
        private ECasingShell casingShellType;
        [SerializeField]
        [Tooltip("Povinne! Place from where empty shell will spawn")]
        private Transform[] casingShellSpawnpoint;
        [SerializeField]
        [Tooltip("Nepovinne! Place from where empty shell will spawn if secondWeapon = true")]
        private Transform[] casingShellSpawnpointSecondary;
        [SerializeField]
        [Tooltip("Povinne! when during reload percentage - Range (0 - 1)")]
        [Range(0f, 1f)]
        private float whenReleaseCoeff;
        [SerializeField]
        [Tooltip("Povinne! Eject casing shells during reload")]
        private bool ejectShellsOnReload;
        /// <summary>
        /// Countdown in seconds, decremented by Update while reloading; it stays at or below zero
        /// after a reload ends.
        /// </summary>
        private float reloadingTime;
        /// <summary>
        /// Full reload duration captured in StartReload, the base that the two reload coefficients
        /// are multiplied against.
        /// </summary>
        private float reloadingTimeAtStart;
        private bool canGunAim;
        /// <summary>
        /// Set once shells are ejected during the current reload so Update does it only once;
        /// cleared in WeaponActionAfterReloadingEnd.
        /// </summary>
        private bool casingShellsEjectedOnReload;
        [SerializeField]
        [Tooltip("Nepovinne! Wanna dual weapon - implicit is false")]
        private bool secondWeapon;
        [SerializeField]
        [Tooltip("Nepovinne! if secondWeapon is false")]
        private float secondWeaponTimeToFire;
        [Header("Audio")]
        [Space(10)]
        [SerializeField]
        private bool wantSecondSoundOnReload;
        [SerializeField]
        [Tooltip("Povinne! Second sound during reload like closing shotgun")]
        private EGameReloadingSounds nextReloadingSoundsType;
        [SerializeField]
        [Tooltip("Povinne! when during reload percentage - Range (0 - 1)")]
        [Range(0f, 1f)]
        private float secondSoundDuringReloadCoeff;
        private bool secondSoundOnReloadPlayed;
        /// <summary>
        /// Both values come from the config and are passed to the damage handler's HitPosition on
        /// every hit.
        /// </summary>
        private bool adjustNumberOfParticles;
        private float particlesPercentage;
        [System.NonSerialized]
        public CAudioHandle audioHandle;
        [SerializeField]
        [Tooltip("Povinne! Should we use force on casing shells")]
        private bool useForceOnCasingShells = true;
        [SerializeField]
        [Tooltip("Povinne! Casing force - min")]
        private float casingForceMix = 40f;
        [SerializeField]
        [Tooltip("Povinne! Casing force - max")]
        private float casingForceMax = 55f;
        [SerializeField]
        [Tooltip("Povinne! force on casings default to right, if false than to behind")]
        private bool defaultDirection = true;
        [Space(10)]
        [SerializeField]
        [Tooltip("Povinne! Ejected casing shells have random rotation")]
        private bool casingShellsRandomRotation = true;

        #endregion

        #region Properties

        /// <summary>
        /// Reload duration in seconds fetched from the weapon data manager by this config's
        /// WeaponID; it is read fresh on every StartReload rather than cached.
        /// </summary>
        private float WeaponReload
        {
            get { return CSingleton<CZombieKiller>.Instance.weaponDataManager.GetWeaponReloadingForActualLevel(configWeapon.WeaponID); }
        }

        #endregion


        /// <summary>
        /// Advances a running reload each frame and fires its timed side effects once each.
        /// </summary>
        private void Update()
        {
            if (IsGunReloading)
            {
                // The countdown uses frame time, so it follows Time.timeScale.
                reloadingTime -= Time.deltaTime;

                // If we want new magazine shells to bump again
                if (ejectShellsOnReload && !casingShellsEjectedOnReload && reloadingTime <= reloadingTimeAtStart * whenReleaseCoeff)
                {
                    // Both guns eject at the same moment when the weapon is dual; the flag below
                    // keeps this to once per reload.
                    EjectShell();
                    if (secondWeapon)
                    {
                        EjectShell(true);
                    }

                    casingShellsEjectedOnReload = true;
                }

                // A None sound type disables the second sound even when wantSecondSoundOnReload is
                // set.
                if (wantSecondSoundOnReload && nextReloadingSoundsType != EGameReloadingSounds.None)
                {
                    if (reloadingTime <= reloadingTimeAtStart * secondSoundDuringReloadCoeff && !secondSoundOnReloadPlayed)
                    {
                        CSingleton<CZombieKiller>.Instance.soundManager.PlayWeaponReloadSound3D(nextReloadingSoundsType, audioHandle);
                        secondSoundOnReloadPlayed = true;
                    }
                }

                // Else reset all and wait for it to finish reloading
                if (reloadingTime <= 0)
                {
                    // Natural end of the reload: clears the reload flag, restores animator speed
                    // and re-arms both once-per-reload flags.
                    WeaponActionAfterReloadingEnd();
                }
            }
            // reloadingTime stays at or below zero after a reload ends, so this runs every idle
            // frame but only acts if a once-per-reload flag is still set.
            if (reloadingTime <= 0)
            {
                // All extra sounds played and shells ejected
                if (casingShellsEjectedOnReload || secondSoundOnReloadPlayed)
                {
                    WeaponActionAfterReloadingEnd();
                }
            }
        }

        #region CTPSGhostWeapon Inherited Methods

        /// <summary>
        /// Accepts only a CConfigPlayerWeaponShooter; any other config is logged and leaves the
        /// weapon uninitialized. Inside, configWeapon must be stored before InitialCheck reads
        /// dualWeapon, and the audio handle exists before any sound can play. The config's
        /// multi-bullet flag is also pushed to the player's gameplay analyzer, and the lights are
        /// set for the current quality level.
        /// </summary>
        public override void InitWeaponConfig(CConfigPlayerWeaponBase pWeaponConfig)
        {
            CConfigPlayerWeaponShooter pWeaponShooterConfig = pWeaponConfig as CConfigPlayerWeaponShooter;
            if (pWeaponShooterConfig != null)
            {
                audioHandle = new CAudioHandle(gameObject);
                configWeapon = pWeaponShooterConfig;
                canGunAim = configWeapon.aimEnabled;
                InitialCheck();

                adjustNumberOfParticles = configWeapon.adjustNumberOfParticles;
                particlesPercentage = configWeapon.particlePercentage;

                CSingleton<CGameController>.Instance.playerController.gameplayAnalyzer.UseMultipleBullets = configWeapon.useMultipleBullets;

                SettingsLightCheck();

                weaponSwitchedOn = true;
                ghostWeaponInitialized = true;
            }
            else
            {
                CDebug.LogError("CTPSWeaponShooter -> InitWeaponConfig failed-> config is not CConfigPlayerWeaponProjectile");
            }
        }

        // Attack with first and second weapon if there are two
        public override void Attack(Vector3 pRayOrigin = new Vector3(), Vector3 pDirectionalVector = new Vector3(), int pDamage = 0, int pEnemyViewId = -1, string pPlayerName = "", bool pIsHeadshot = false)
        {
            // Firstly check if we shooting while reloading
            if (IsGunReloading)
            {
                // Firing interrupts a reload: the countdown is forced below zero, the reload sound
                // is stopped and the reload state is cleared.
                ResetReloadIfRunning();
            }

            // Puts the speed back to 1 after a reload may have slowed it; EffectsOfFiring then
            // sets the fire speed for the primary shot.
            SetAnimatorToDefault();
            StopCoroutine(AnimatorToDefaultSpeed());

            // The primary gun fires immediately; the secondary fires from a coroutine after
            // secondWeaponTimeToFire.
            Fire(false, pRayOrigin, pDirectionalVector, pDamage, pEnemyViewId, pPlayerName, pIsHeadshot);
            if (secondWeapon)
            {
                StartCoroutine(FireFromSecondWeapon(pRayOrigin, pDirectionalVector, pDamage, pEnemyViewId, pPlayerName, pIsHeadshot));
            }
        }

        public override void SwayWithMeleeWeapon()
        {
            // In this type of weapon we dont use sway for melee weapon
        }

        public override void UseItem()
        {
        }

        public override void Throw(Vector3 pTargetPosition)
        {
        }

        #region Reload methods

        /// <summary>
        /// A reload already in progress ignores further calls; the flag is raised only after
        /// StartReload has set the countdown and animator speed.
        /// </summary>
        public override void Reload()
        {
            if (IsGunReloading)
            {
                return;
            }

            StartReload();
            IsGunReloading = true;
        }

        #endregion

        // Method is called before switching on to different weapon
        public override void SwitchOn()
        {
            // If we are reloading and we will switch from weapon reloading animation will stay
            if (IsGunReloading)
            {
                // Without this reset the slowed reload speed and the reload flag would carry over
                // to the drawn weapon.
                ResetReloadIfRunning();
            }

            weaponSwitchedOn = true;
            SetAnimatorToDefault();
            // Restarts the Draw state from its beginning at normal speed.
            animator.Play("Draw", -1, 0f);
        }

        // Method is called before switching off the weapon, we have to reset everything
        public override void SwitchOff()
        {
            // If we are reloading and we will switch from weapon reloading animation will stay
            if (IsGunReloading)
            {
                ResetReloadIfRunning();
            }

            weaponSwitchedOn = false;
            SetAnimatorToDefault();
            // weaponSwitchedOn is cleared before the SwitchOff state starts, again at normal
            // speed.
            animator.Play("SwitchOff", -1, 0f);
        }

        public override void OnGameEnd(bool pPlayerSurvived)
        {
            // If we are reloading and we will finish reloading and still stay in the weapon
            if (IsGunReloading)
            {
                ResetReloadIfRunning();
            }

            // A surviving player keeps the weapon switched on and returns to Idle; otherwise the
            // weapon is switched off and Death plays.
            if (pPlayerSurvived)
            {
                SetAnimatorToDefault();
                animator.Play("Idle", -1, 0f);
            }
            else
            {
                weaponSwitchedOn = false;
                SetAnimatorToDefault();
                animator.Play("Death", -1, 0f);
            }
        }

        public override void Aim(bool pState)
        {
            // Weapons whose config disables aiming ignore this call entirely, so IsAiming stays
            // false and the non-aim fire clip is always used.
            if (canGunAim)
            {
                IsAiming = pState;
                if (pState)
                {
                    SetAnimatorToDefault();
                    // The isAiming bool is kept in step with IsAiming, which EffectsOfFiring reads
                    // to pick the Aim Fire or Fire state.
                    animator.SetBool("isAiming", true);
                    animator.Play("Aim", -1, 0f);
                }

                else
                {
                    SetAnimatorToDefault();
                    animator.SetBool("isAiming", false);
                }
            }
        }

        #endregion

        #region Reload

        /// <summary>
        /// Makes the Reload clip last exactly the configured reload time when the coefficient is 1.
        /// For a 2 s clip, coefficient 1 and a 3 s reload: pAnimSpeed = 3 / 2 = 1.5, reloadingTime
        /// = 2 × 1 × 1.5 = 3 s, animator.speed = 1 / 1.5 ≈ 0.67, so the 2 s clip plays over 3 s.
        /// The same factor is passed to the reload sound call.
        /// </summary>
        private void StartReload()
        {
            float pClipLengthCoeff = configWeapon.reloadClipLengthCoefficient;
            float pAnimSpeed = WeaponReload / (reloadAnimationClip.length * pClipLengthCoeff);
            reloadingTime = reloadAnimationClip.length * pClipLengthCoeff * pAnimSpeed;
            reloadingTimeAtStart = reloadingTime;

            animator.speed = (1f / pAnimSpeed);
            animator.Play("Reload");
            cacheReloadSound = CSingleton<CZombieKiller>.Instance.soundManager.PlayWeaponReloadSound3D(configWeapon.reloadingSoundsType3D, audioHandle, pAnimSpeed);
        }

        // Gun is reloaded but weapon remains same
        private void ResetReloadIfRunning()
        {
            // A negative countdown means later Update passes see the reload as finished.
            reloadingTime = -1f;
            // The casing sound coroutine is started by name, so stopping it by name cancels every
            // pending casing sound on this component.
            StopCoroutine("CasingShellSound");

            if (cacheReloadSound != null)
            {
                if (cacheReloadSound.isPlaying)
                {
                    cacheReloadSound.Stop();
                }
            }
            WeaponActionAfterReloadingEnd();
        }

        // This method is called only when we have gun reloaded
        private void WeaponActionAfterReloadingEnd()
        {
            // Also re-arms the once-per-reload shell and sound flags so the next reload can use
            // them again.
            IsGunReloading = false;
            SetAnimatorToDefault();
            casingShellsEjectedOnReload = false;
            secondSoundOnReloadPlayed = false;
        }

        private void SetAnimatorToDefault()
        {
            animator.speed = 1;
        }

        /// <summary>
        /// Reads dualWeapon from the config first, because every secondary assertion below depends
        /// on it. Each optional reference is asserted only when its feature flag is on.
        /// </summary>
        private void InitialCheck()
        {
            secondWeapon = configWeapon.dualWeapon;

            CAssert.IsAssigned(bulletSpawnpoint);
            {
                if (secondWeapon)
                {
                    CAssert.IsAssigned(bulletSpawnpointSecondary);
                }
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
        /// Quality 0 switches every assigned light off; any other quality value switches them all
        /// on.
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

        #endregion

        #region Private Functions

        /// <summary>
        /// After 0.4 s restores normal animator speed, unless a reload has since started and owns
        /// the speed.
        /// </summary>
        private IEnumerator AnimatorToDefaultSpeed()
        {
            yield return new WaitForSeconds(0.4f);
            if (!IsGunReloading)
            {
                SetAnimatorToDefault();
            }
        }

        /// <summary>
        /// Waits the configured delay, then fires the secondary gun with the same ray and damage
        /// arguments as the primary shot.
        /// </summary>
        private IEnumerator FireFromSecondWeapon(Vector3 pRayOrigin, Vector3 pDirectionalVector, int pDamage, int pEnemyViewId = -1, string pPlayerName = "", bool pIsHeadshot = false)
        {
            yield return new WaitForSeconds(secondWeaponTimeToFire);
            Fire(true, pRayOrigin, pDirectionalVector, pDamage, pEnemyViewId, pPlayerName, pIsHeadshot);
        }

        /// <summary>
        /// Does nothing unless the config's weapon type is Shooter. With multiple bullets, each of
        /// the numberBullets iterations receives identical arguments, so every pellet uses the same
        /// origin and direction.
        /// </summary>
        private void Fire(bool pSecondWeaponFire, Vector3 pRayOrigin, Vector3 pDirectionalVector, int pDamage, int pEnemyViewId = -1, string pPlayerName = "", bool pIsHeadshot = false)
        {
            if (configWeapon.WeaponType == EWeaponType.Shooter)
            {
                if (!ejectShellsOnReload)
                {
                    EjectShell(pSecondWeaponFire);
                }
                CreateMuzzle(pSecondWeaponFire);
                // Only the primary shot changes the animation; both guns play the fire sound.
                EffectsOfFiring(pSecondWeaponFire);

                if (!configWeapon.useMultipleBullets)
                {
                    ShootWithRaycast(pSecondWeaponFire, pRayOrigin, pDirectionalVector, pDamage, pEnemyViewId, pPlayerName, pIsHeadshot);
                }
                else
                {
                    for (int pIndex = 0; pIndex < configWeapon.numberBullets; pIndex++)
                    {
                        ShootWithRaycast(pSecondWeaponFire, pRayOrigin, pDirectionalVector, pDamage, pEnemyViewId, pPlayerName, pIsHeadshot);
                    }
                }
            }
        }

        // This is for standard pistols, for shotguns it should be stoped when its not reloading
        private void EjectShell(bool pSecondWeaponFire = false)
        {
            // This is for shotguns to not eject casings
            if (casingShellType == ECasingShell.None)
            {
                return;
            }

            // The secondary array is used only for secondary shots or the secondary pass of a
            // reload ejection.
            Transform[] pSpawnpoints;

            if (pSecondWeaponFire)
            {
                pSpawnpoints = casingShellSpawnpointSecondary;
            }
            else
            {
                pSpawnpoints = casingShellSpawnpoint;
            }

            for (int pIndex = 0; pIndex < pSpawnpoints.Length; ++pIndex)
            {
                GameObject pShell = CSingleton<CZombieKiller>.Instance.poolManager.CasingShells.Get<CCasingsShellsId>((int)casingShellType, true).gameObject;
                pShell.transform.position = pSpawnpoints[pIndex].position;

                if (casingShellsRandomRotation)
                {
                    // Set random rotation each slot
                    pShell.transform.rotation = Random.rotation;
                }
                else
                {
                    // This turns the shell 90 degrees about its local X axis, relative to the
                    // rotation it already had when it came from the pool.
                    pShell.transform.Rotate(new Vector3(-90f, 0f, 0f));
                }

                CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(CSingleton<CZombieKiller>.Instance.poolManager.CasingShells, pShell, 4f);
                pShell.SetActive(true);

                Quaternion pLookRotation;
                // LookRotation(...) × Vector3.forward is just the normalized direction: right plus
                // up gives a 45 degree throw to the upper right, while 0.3 back plus 1.5 up gives
                // a mostly upward throw.
                if (defaultDirection)
                {
                    pLookRotation = Quaternion.LookRotation(transform.right + transform.up);
                }
                else
                {
                    pLookRotation = Quaternion.LookRotation(0.3f * -transform.forward + 1.5f * transform.up);
                }

                if (useForceOnCasingShells)
                {
                    // The force magnitude is drawn between casingForceMix and casingForceMax, for
                    // example 40 to 55 with the defaults.
                    pShell.GetComponent<Rigidbody>().AddForce(pLookRotation * Vector3.forward * Random.Range(casingForceMix, casingForceMax));
                }

                // Started once per spawnpoint, so a weapon with three spawnpoints queues three
                // casing sounds for each ejection.
                StartCoroutine("CasingShellSound");
            }
        }

        /// <summary>
        /// Plays the casing sound 0.5 s after ejection.
        /// </summary>
        private IEnumerator CasingShellSound()
        {
            yield return new WaitForSeconds(0.5f);
            CSingleton<CZombieKiller>.Instance.soundManager.PlayWeaponCasingShellsSound3D(configWeapon.casingsShellsSoundsType3D, audioHandle);
        }

        /// <summary>
        /// The primary and secondary sets of renderers, particles and light are never mixed in one
        /// flash.
        /// </summary>
        private void CreateMuzzle(bool pSecondWeaponFire)
        {
            if (useMuzzleflash)
            {
                if (!pSecondWeaponFire)
                {
                    StartCoroutine(MuzzleFlash(sideMuzzleRenderer, topMuzzleRenderer, frontMuzzleRenderer, sparkParticles, smokeParticles, lightFlash));
                }
                else
                {
                    StartCoroutine(MuzzleFlash(sideMuzzleRendererSecondary, topMuzzleRendererSecondary, frontMuzzleRendererSecondary, sparkParticlesSecondary, smokeParticlesSecondary, lightFlashSecondary));
                }
            }
        }

        /// <summary>
        /// For the primary gun, the animator speed is 1 / (clip length × coefficient): a 0.5 s clip
        /// with coefficient 1 gives speed 2, so the state plays in 0.25 s. The clip restarts at
        /// time 0 on every shot, so rapid shots cut the previous one short.
        /// </summary>
        private void EffectsOfFiring(bool pSecondWeaponFire)
        {
            if (!pSecondWeaponFire)
            {
                // Adjust timescale for firing
                float pClipLengthCoeff;
                float pAnimSpeed;
                if (IsAiming)
                {
                    pClipLengthCoeff = configWeapon.aimFireClipLengthCoefficient;
                    pAnimSpeed = aimFireAnimationClip.length * pClipLengthCoeff;
                    animator.speed = (1f / pAnimSpeed);
                    animator.Play("Aim Fire", -1, 0f);
                }
                else
                {
                    pClipLengthCoeff = configWeapon.fireClipLengthCoefficient;
                    pAnimSpeed = fireAnimationClip.length * pClipLengthCoeff;
                    animator.speed = (1f / pAnimSpeed);
                    animator.Play("Fire", -1, 0f);
                }
            }

            // Always play
            CSingleton<CZombieKiller>.Instance.soundManager.PlayWeaponFireSound3D(configWeapon.shootingSoundsType3D, audioHandle, Random.Range(0.9f, 1.1f));
        }

        /// <summary>
        /// Shows one flash frame of about 0.03 s. Sprites are drawn at random for the side and top
        /// renderers, while the front renderer keeps its sprite. Sparks and smoke are started and
        /// left to finish on their own, and the light and renderers are switched off after the
        /// wait.
        /// </summary>
        private IEnumerator MuzzleFlash(SpriteRenderer pSideMuzzle, SpriteRenderer pTopMuzzle, SpriteRenderer pFrontMuzzle, ParticleSystem pSparks, ParticleSystem pSmoke, Light pLightFlash)
        {
            // Randomize the sprite pos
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
        /// Toggles the GameObjects of whichever lights are assigned; unassigned ones are skipped,
        /// so a gun with no lights is unaffected.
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

        private void OnDestroy()
        {
        }

        // Final shooting with raycast
        private void ShootWithRaycast(bool pSecondWeaponFire, Vector3 pRayOrigin, Vector3 pDirectionalVector, int pDamage, int pEnemyViewId = -1, string pPlayerName = "", bool pIsHeadshot = false)
        {
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                if (CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
                {
                    CSingleton<CGameController>.Instance.enemyManager.MultiplayerDamageEnemy(pEnemyViewId, pDamage, pPlayerName, pIsHeadshot);
                }
            }

            // The fallback to the primary bullet spawnpoint applies only when both origin and
            // direction are zero vectors; a caller passing just one of them keeps the passed
            // origin and direction.
            Vector3 pRayOriginRaw = pRayOrigin == new Vector3() && pDirectionalVector == new Vector3() ? bulletSpawnpoint.position : pRayOrigin;
            Vector3 pRayDirection = pRayOrigin == new Vector3() && pDirectionalVector == new Vector3() ? bulletSpawnpoint.forward.normalized : pDirectionalVector;
            RaycastHit pHit;
            // The trail starts at the spawnpoint of the gun that fired, even when the ray itself
            // starts elsewhere.
            GameObject pTrailGo = CSingleton<CZombieKiller>.Instance.poolManager.Projectile.Get<CProjectilePoolId>((int)EProjectile.Base, true).gameObject;

            if (!pSecondWeaponFire)
            {
                pTrailGo.transform.position = bulletSpawnpoint.position;
            }
            else
            {
                pTrailGo.transform.position = bulletSpawnpointSecondary.position;
            }

            // Hits are limited to configWeapon.weaponRange; a miss still shows a trail along the
            // ray.
            if (Physics.Raycast(pRayOriginRaw, pRayDirection, out pHit, configWeapon.weaponRange))
            {
                CPartialDamageHandler pPartDamageHandler = pHit.collider.GetComponent<CPartialDamageHandler>();
                Rigidbody pRigidbody = pHit.collider.GetComponent<Rigidbody>();
                CHittableObject hittableObject = pHit.collider.GetComponent<CHittableObject>();
                CHitMaterialSound pMaterialSoundController = pHit.collider.GetComponent<CHitMaterialSound>();

                // We don't want to shoot or do any impact projectile on enemy or other type of object
                if (pPartDamageHandler == null && hittableObject == null && pHit.collider.gameObject.layer != 10 && pHit.collider.gameObject.layer != 13)
                {
                    GameObject pImpact = CSingleton<CZombieKiller>.Instance.poolManager.Impact.Get<CImpactPoolId>((int)EImpact.ImpactBase, true).gameObject;
                    pImpact.transform.position = pHit.point;
                    pImpact.transform.SetParent(pHit.transform);
                    pImpact.transform.rotation = Quaternion.FromToRotation(Vector3.up, pHit.normal);
                    pImpact.SetActive(true);
                    CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(CSingleton<CZombieKiller>.Instance.poolManager.Impact, pImpact, 5f);
                }

                if (pRigidbody != null)
                {
                    if (pRigidbody.gameObject.layer != 10)
                    {
                        if (pPartDamageHandler == null)
                        {
                            // Multi-bullet shots split the push so the pellets together apply
                            // hitForceItems: 300 over 6 bullets gives 50 per pellet.
                            if (configWeapon.useMultipleBullets)
                            {
                                pRigidbody.AddForce(-pHit.normal * (configWeapon.hitForceItems / configWeapon.numberBullets));
                            }
                            else
                            {
                                pRigidbody.AddForce(-pHit.normal * configWeapon.hitForceItems);
                            }
                        }
                    }
                }
                if (pPartDamageHandler != null)
                {
                    // The damage direction is the reverse of the ray, pointing back toward the
                    // shooter. The multi-bullet overload also receives numberBullets.
                    pPartDamageHandler.HitPosition(pHit.point, adjustNumberOfParticles, particlesPercentage);

                    if (configWeapon.useMultipleBullets)
                    {
                        pPartDamageHandler.RecievePartialDamage(pDamage, -pRayDirection.normalized, 0, true, true, configWeapon.numberBullets);
                    }
                    else
                    {
                        pPartDamageHandler.RecievePartialDamage(pDamage, -pRayDirection.normalized);
                    }
                }

                if (pMaterialSoundController != null)
                {
                    pMaterialSoundController.PlayHitSound();
                }

                ShowRaycastedTrail(pTrailGo, pHit);
            }
            else
            {
                ShowNonRaycastedTrail(pTrailGo, pRayOriginRaw, pRayDirection);
            }
        }

        /// <summary>
        /// On a miss, the trail is flung along the ray with force 1500 and a 0.035 s trail time,
        /// and is returned to the pool after 0.3 s.
        /// </summary>
        private void ShowNonRaycastedTrail(GameObject pTrailGo, Vector3 pRayOrigin, Vector3 pRayDirection)
        {
            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(CSingleton<CZombieKiller>.Instance.poolManager.Projectile, pTrailGo, 0.3f);
            pTrailGo.GetComponent<TrailRenderer>().time = 0.035f;
            pTrailGo.SetActive(true);
            pTrailGo.GetComponent<Rigidbody>().AddForce(pRayDirection * 1500);
        }

        /// <summary>
        /// On a hit, the trail is pushed toward the hit point. A timer then zeroes its velocity
        /// after roughly the share of weapon range it travels.
        /// </summary>
        private void ShowRaycastedTrail(GameObject pTrailGo, RaycastHit pHit)
        {
            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(CSingleton<CZombieKiller>.Instance.poolManager.Projectile, pTrailGo, 0.3f);
            float pDist = Vector3.Distance(pTrailGo.transform.position, pHit.point);
            pTrailGo.GetComponent<TrailRenderer>().time = 0.035f;
            pTrailGo.SetActive(true);
            pTrailGo.GetComponent<Rigidbody>().AddForce((pHit.point - pTrailGo.transform.position).normalized * 1500);

            const float pFirstDiv = 2f;
            // For 100 range, a 10 unit hit gives 10 / 100 × 2 = 0.2 s before the trail is stopped;
            // a 15 unit hit gives 0.3 s.
            float pTime = pDist / configWeapon.weaponRange * pFirstDiv;

            // Above 0.28 s the stop is skipped, because the pool takes the trail back at 0.3 s
            // anyway.
            if (pTime > 0.28f)
            {
                // Too much
                return;
            }
            // We can't cache the go here b/w secs.
            this.Timer(() =>
            {
                // The callback checks the object and its Rigidbody before zeroing the velocity,
                // then drops its captured reference.
                if (pTrailGo != null && pTrailGo.GetComponent<Rigidbody>() != null)
                {
                    pTrailGo.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    pTrailGo = null;
                }
            }, pTime);
        }
        #endregion
    }
}
