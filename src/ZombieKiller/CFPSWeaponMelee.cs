/*
 * Implements a melee weapon that the controller drives through its State. While State is
 * Attacking, Update starts a swing every attackRate seconds and plays one of three attack
 * animations, with the speed set so the clip spans one interval. Damage comes later, when the
 * animation event calls animation_Attack. That event raycasts from the screen centre and applies
 * damage, force and hit sounds. In multiplayer it mirrors the attack to other players through
 * Photon RPCs. It then uses up a shop-item charge and, unless repeatOnHold is set, returns the
 * controller to Idle. Nothing runs until InitWeaponConfig gets a melee config, and the reload and
 * aim hooks do nothing.
 */
using Beebyte.Obfuscator;
using ExitGames.Client.Photon;
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
    [RequireComponent(typeof(Animator))]
    public class CFPSWeaponMelee : CFPSWeaponBase
    {
        #region FIELDS

        /// <summary>
        /// Set only by InitWeaponConfig. It is null until then, and every other member reads it.
        /// </summary>
        private CConfigPlayerWeaponMelee configWeapon;

        private float weaponSpread;

        private float weaponSpreadLevel;

        /// <summary>
        /// EffectsOfAttack scales the animator speed by these clips' lengths, and InitialCheck
        /// asserts that all three are assigned.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne! Reference to attack 1 animation clip")]
        private AnimationClip attackAnimationClip1;

        [SerializeField]
        [Tooltip("Povinne! Reference to attack 2 animation clip")]
        private AnimationClip attackAnimationClip2;

        [SerializeField]
        [Tooltip("Povinne! Reference to attack 3 animation clip")]
        private AnimationClip attackAnimationClip3;
        #endregion

        #region PROPERTIES

        /// <summary>
        /// Knife shop items with progressive damage scale their base damage by the current map's
        /// meleeShopDamageMultiplier, except on the DirtyRound map, which uses the base. Example:
        /// damage 20 with multiplier 2 deals 40. Other melee weapons use the config damage
        /// unchanged, which InstantiateAllWeapons may have overwritten for Bonus levels.
        /// </summary>
        private int WeaponDamage
        {
            get
            {
                if (progressiveDamage && weaponIsShopItem && configWeapon.shopItemID == EShopItemID.Knife)
                {
                    if (CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel()).mapName == EMap.DirtyRound)
                    {
                        return configWeapon.damage;
                    }

                    return CSingleton<CZombieKiller>.Instance.levelController.GetMapInfoForCurrentMap().meleeShopDamageMultiplier * configWeapon.damage;
                }

                return configWeapon.damage;
            }
        }
        #endregion

        #region MONOBEHAVIOUR

        /// <summary>
        /// Drives repeated swings while the controller is Attacking. Example: attackRate 0.8 and a
        /// swing at time 10.0 set nextAttack to 10.8, and the next swing waits until Time.time
        /// passes 10.8. Switching off, or the death reaction, clears weaponSwitchedOn and stops
        /// swings.
        /// </summary>
        private void Update()
        {
            if (!weaponInitialized || !weaponSwitchedOn) return;

            if (WeaponController.State == EWeaponState.Attacking)
            {
                if (Time.time > nextAttack)
                {
                    // The speed is reset before the new swing sets its own clip-based speed.
                    SetAnimatorToDefault();
                    nextAttack = Time.time + configWeapon.attackRate;

                    Attack();
                }
            }
        }
        #endregion

        /// <summary>
        /// Activation also reapplies this weapon's crosshair settings to the HUD.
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
        /// Animation attack - Event
        /// </summary>
        [SkipRename]
        public void animation_Attack()
        {
            // Damage is dealt here, at the animation event, not when Update starts the swing.
            AttackWithRaycast();

            // In multiplayer and single-player modes, each swing uses one shop-item charge, except
            // on Bonus levels. Other modes, such as the tutorial, use none.
            if(CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                if(CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetLevelType() != ELevelType.Bonus)
                {
                    DecreaseNumberOfShopItems();
                }
            }

            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode)
            {
                if (CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel()).levelType != ELevelType.Bonus)
                {
                    DecreaseNumberOfShopItems();
                }
            }

            ActionAfterAttack();
        }

        private void DecreaseNumberOfShopItems()
        {
            // Only shop-item weapons with a shop id are counted. The debug infinite-ammo flag
            // skips the use, but the quick bar is still refreshed.
            if (weaponIsShopItem && configWeapon.shopItemID != EShopItemID.None)
            {
                if (!CScriptableSingleton<CConfigDebug>.Instance.infinityAmmo)
                {
                    CSingleton<CZombieKiller>.Instance.ShopItemDataManager.UseShopItem(configWeapon.shopItemID);
                }

                CSingleton<CGameController>.Instance.hud.gameQuickBar.TryRefreshButtonWithID(configWeapon.shopItemID);

                // When the count reaches 0, the quick bar runs the action of the button for
                // EShopItemID.None.
                if(CSingleton<CZombieKiller>.Instance.ShopItemDataManager.GetPlayerShopItemData(configWeapon.shopItemID).count == 0)
                {
                    CSingleton<CGameController>.Instance.hud.gameQuickBar.TryPlayActionOfButtonWithID(EShopItemID.None);
                }
            }
        }

        public override void InitWeaponConfig(CConfigPlayerWeaponBase pWeaponConfig)
        {
            // A config of any other type is logged and ignored. weaponInitialized then stays
            // false, so Update never attacks.
            if (pWeaponConfig is CConfigPlayerWeaponMelee)
            {
                configWeapon = (CConfigPlayerWeaponMelee)pWeaponConfig;

                InitialCheck();

                progressiveDamage = configWeapon.progressiveDamage;
                weaponIsShopItem = configWeapon.isShopItem;
                // The weapon counts as switched on from the start, before any DoSwitchOn.
                weaponSwitchedOn = true;
                weaponInitialized = true;
            }
            else
            {
                CDebug.LogError("CFPSWeaponMelee -> InitWeaponConfig failed-> config is not CConfigPlayerWeaponMelee");
            }
        }

        /// <summary>
        /// Melee has no idle, reload or aim behaviour. Because CanReload returns false, the
        /// controller never enters Reloading for this weapon.
        /// </summary>
        public override void OnIdleActions()
        {

        }

        public override bool CanReload()
        {
            return false;
        }

        public override void StartReload()
        {

        }

        public override void CheckHudForWeaponType()
        {
            CSingleton<CGameController>.Instance.hud.AdjustHudForWeaponType(configWeapon.WeaponType, weaponIsShopItem, ELevelType.None);
        }
        /// <summary>
        /// weaponSwitchedOn is set before the Draw animation so Update can swing again. Draw
        /// restarts from its first frame at normal speed.
        /// </summary>
        public override void DoSwitchOn()
        {
            weaponSwitchedOn = true;
            SetAnimatorToDefault();
            animator.Play("Draw", -1, 0.0f);

            CheckHudForWeaponType();
        }

        /// <summary>
        /// Clearing weaponSwitchedOn stops Update from starting swings during the switch.
        /// </summary>
        public override void DoSwitchOff()
        {
            weaponSwitchedOn = false;
            SetAnimatorToDefault();
            animator.Play("SwitchOff", -1, 0.0f);
        }

        /// <summary>
        /// A survivor goes back to the Idle animation and stays switched on. On death, swings stop
        /// and the Death animation plays.
        /// </summary>
        public override void OnGameEnd(bool pPlayerSurvived)
        {
            if (pPlayerSurvived)
            {
                SetAnimatorToDefault();
                animator.Play("Idle", -1, 0.0f);
            }
            else
            {
                weaponSwitchedOn = false;
                SetAnimatorToDefault();
                animator.Play("Death", -1, 0.0f);
            }
        }

        /// <summary>
        /// Returning false keeps the controller's IsAiming false.
        /// </summary>
        public override bool SetAiming(bool pState)
        {
            return false;
        }

        /// <summary>
        /// Hides the crosshair when the config has none. Otherwise it shows the configured type and
        /// sets its spread and pulse speeds. Minimum spread is weaponSpread / (c + c /
        /// crosshairSpread), where c is the visual recoil coefficient: weaponSpread 2, c 1 and
        /// crosshairSpread 1 give 2 / 2 = 1. Decrease speed grows by AddDecreasePulseSpeed per
        /// spread level.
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
                CSingleton<CGameController>.Instance.hud.crosshair.EnableCrosshair((int)configWeapon.crosshair);
                CSingleton<CGameController>.Instance.hud.crosshair.SetMinimumSpread(weaponSpread / (configWeapon.visualRecoilCoefficient + (configWeapon.visualRecoilCoefficient / crosshairSpread)));
                actualCrosshairSpread = weaponSpread + CSingleton<CGameController>.Instance.hud.crosshair.AddImpulse(0);
                CSingleton<CGameController>.Instance.hud.crosshair.SetDecreaseSpeed(configWeapon.decreasePulseSpeed + (weaponSpreadLevel * configWeapon.AddDecreasePulseSpeed));
                CSingleton<CGameController>.Instance.hud.crosshair.SetIncreaseSpeed(configWeapon.increasePulseSpeed);
                CSingleton<CGameController>.Instance.hud.crosshair.SetMaximalRecoil(configWeapon.maximalRecoil);
            }
        }

        private void InitialCheck()
        {
            CAssert.IsAssigned(attackAnimationClip1);
            CAssert.IsAssigned(attackAnimationClip2);
            CAssert.IsAssigned(attackAnimationClip3);
        }

        /// <summary>
        /// Attack swings change animator.speed, so it is set back to 1 before any other animation
        /// plays.
        /// </summary>
        private void SetAnimatorToDefault()
        {
            animator.speed = 1.0f;
        }

        /// <summary>
        /// Starts the swing's visuals and sound, and in multiplayer tells other clients to play the
        /// sway. No damage is dealt here.
        /// </summary>
        private void Attack()
        {
            EffectsOfAttack();

            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                CSingleton<CGameController>.Instance.playerObject.PlayerPhotonView
                    .RPC("SwayWithMeleeWeapon", PhotonTargets.Others);
            }
        }

        /// <summary>
        /// Hits counts every swing that reaches the event; SuccesfullHits counts only those that
        /// strike a damage handler. The ray starts at the centre of the camera's near plane and
        /// follows this weapon's forward axis, as a unit vector from the LookRotation step, up to
        /// weaponRange.
        /// </summary>
        private void AttackWithRaycast()
        {
            CSingleton<CGameController>.Instance.playerController.gameplayAnalyzer.Hits++;
            Vector3 origin = CSingleton<CGameController>.Instance.fpsCamera.ViewportToWorldPoint(new Vector3(0.5F, 0.5F, 0));
            Vector3 aimTargetOriginVector = transform.forward;
            Quaternion aimTargetRotation = Quaternion.LookRotation(aimTargetOriginVector);
            Vector3 aimTargetForwardVector = aimTargetRotation * Vector3.forward;

            RaycastHit hit;

            if (Physics.Raycast(origin, aimTargetForwardVector, out hit, configWeapon.weaponRange))
            {
                CPartialDamageHandler damageHandler = hit.collider.GetComponent<CPartialDamageHandler>();
                Rigidbody rigidbody = hit.collider.GetComponent<Rigidbody>();
                CHittableObject goDestroyer = hit.collider.GetComponent<CHittableObject>();
                CHitMaterialSound hitMaterialSound = hit.collider.GetComponent<CHitMaterialSound>();


                // Physics objects get pushed away from the hit surface, except those on layer 10
                // and those that carry a damage handler.
                if (rigidbody != null && rigidbody.gameObject.layer != 10 && damageHandler == null)
                {
                    rigidbody.AddForce(-hit.normal * configWeapon.hitForceItems);
                }

                if (damageHandler != null)
                {
                    CSingleton<CGameController>.Instance.playerController.gameplayAnalyzer.SuccesfullHits++;

                    if (configWeapon.WeaponID == EWeaponId.Pitchfork || configWeapon.WeaponID == EWeaponId.PitchforkPro)
                    {
                        CSingleton<CZombieKiller>.Instance.googlePlayServices.UnlockAchievement("ACHIEVEMENT_PITCHFORK_ENEMY_ID"); //Google Play Achievements API
                    }

                    // In multiplayer, the master applies plain damage with no hit force and other
                    // clients apply the headshot multiplier. Single-player records the hit point
                    // and applies hitForce.
                    if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
                    {
                        int multiplier = 1;
                        if (CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
                        {
                            multiplier = 1;
                        }
                        else
                        {
                            multiplier = damageHandler.IsHeadshot() ? damageHandler.GetHeadshotMultiplier() : 1;
                        }

                        damageHandler.RecievePartialDamage(WeaponDamage * multiplier, -aimTargetForwardVector.normalized, 0, true, true, 1, CSingleton<CZombieKiller>.Instance.photonController.IsMaster, true);
                    }
                    else
                    {
                        damageHandler.HitPosition(hit.point, false, 0f);
                        damageHandler.RecievePartialDamage(WeaponDamage, -aimTargetForwardVector.normalized, configWeapon.hitForce, true, true, 1, true, true);
                    }
                }

                // Hittable objects get the same damage value, with no force.
                if (goDestroyer != null)
                {
                    goDestroyer.RecieveHit(WeaponDamage, new Vector3(0, 0, 0), 0);
                }

                if (hitMaterialSound != null)
                {
                    hitMaterialSound.PlayHitSound();
                }

                // Other clients get a GhostAttack with the ray, the headshot-scaled damage, the
                // hit enemy's view id (or -1 when no damage handler was hit) and the sender's
                // nickname. It is sent only when the ray hit something.
                if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
                {
                    int multiplier = 1;

                    bool headShot = false;

                    if (damageHandler != null)
                    {
                        headShot = damageHandler.IsHeadshot();

                        if (headShot)
                        {
                            multiplier = damageHandler.GetHeadshotMultiplier();
                        }
                    }

                    CSingleton<CGameController>.Instance.playerObject.PlayerPhotonView
                        .RPC("GhostAttack", PhotonTargets.Others, origin, aimTargetForwardVector, multiplier * WeaponDamage,
                            damageHandler == null ? -1 : damageHandler.mainDamageHandler.enemyScript.PhotonView.viewID,
                            PhotonNetwork.player.NickName, headShot);
                }
            }
        }

        private void EffectsOfAttack()
        {
            if (configWeapon.crosshair != ECrosshairType.None)
            {
                actualCrosshairSpread = WeaponDamage +
                    CSingleton<CGameController>.Instance.hud.crosshair.AddImpulse(configWeapon.crosshairPulse);
            }

            // Every swing counts as one shot in the mode's evaluation stats, hit or miss.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                CSingleton<CGameController>.Instance.hud.evaluationMultiplayerController.AddShotsStat(1);
            }
            else
            {
                CSingleton<CGameController>.Instance.hud.evaluationController.AddShotsStat(1);
            }

            // The int overload excludes the upper bound, so rand is 0, 1 or 2 and each attack clip
            // is equally likely.
            int rand = Random.Range(0, 3);

            switch (rand)
            {
                case 0:
                    animator.Play("Attack 1", -1, 0);
                    // Speed = clip length / attackRate makes the clip last exactly one attack
                    // interval. A 1.0 s clip with attackRate 0.5 plays at speed 2 and ends after
                    // 0.5 s.
                    animator.speed = 1 / configWeapon.attackRate * attackAnimationClip1.length;
                    break;
                case 1:
                    animator.Play("Attack 2", -1, 0);
                    animator.speed = 1 / configWeapon.attackRate * attackAnimationClip2.length;
                    break;
                case 2:
                    animator.Play("Attack 3", -1, 0);
                    animator.speed = 1 / configWeapon.attackRate * attackAnimationClip3.length;
                    break;
            }

            // The sound duration is attackRate times the first clip's length, whichever clip was
            // chosen.
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMeleeWeaponAttackSound2D(configWeapon.meleeAttackSoundsType, configWeapon.attackRate * attackAnimationClip1.length);
        }

        private void ActionAfterAttack()
        {
            // Without repeatOnHold, each swing returns the controller to Idle, so one press gives
            // one swing. With it, State stays Attacking and Update keeps swinging.
            if (!configWeapon.repeatOnHold)
            {
                SetIdle();
            }
        }

        private void SetIdle()
        {
            // Goes through SetState, so the usual gates apply; for example, the request is dropped
            // while the controller is disabled.
            CSingleton<CGameController>.Instance.playerController.weaponController
                .SetState(EWeaponState.Idle);
        }

        private void OnDestroy()
        {

        }
    }
}
