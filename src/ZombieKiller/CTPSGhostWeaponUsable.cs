/*
 * Drives the third-person ghost copy of a usable item. UseItem plays the use animation at a speed
 * fitted to the config's attack rate, and animation_OnUse plays the UseFirstAid3D sound.
 * InitWeaponConfig must succeed first, since it sets the flags that UseItem checks and stores the
 * config and audio handle that the other methods read. Attack, Aim, Reload, Throw and similar
 * overrides do nothing.
 */
using ZombieKiller;
using UnityEngine;
using System;
using SolvoTix;
using Beebyte.Obfuscator;

namespace ZombieKiller
{
    [RequireComponent(typeof(Animator))]
    public class CTPSGhostWeaponUsable : CTPSGhostWeaponBase
    {
        private CConfigPlayerWeaponUsable configWeapon;

        [SerializeField, Tooltip("Povinne! Reference to useItem animation clip")]
        private AnimationClip useAnimationClip;

        [SerializeField]
        private bool useDrawItemAnim;

        [SerializeField, Tooltip("Povinne! Reference to draw Item animation clip")]
        private AnimationClip drawAnimationClip;

        [NonSerialized]
        public CAudioHandle audioHandle;

        #region Public methods
        public override void Attack(Vector3 pRayOrigin = default(Vector3), Vector3 pDirectionalVector = default(Vector3), int pDamage = 0, int pEnemyViewId = -1, string pPlayerName = "", bool pIsHeadshot = false)
        {
            
        }

        public override void SwayWithMeleeWeapon()
        {
            
        }

        /// <summary>
        /// Ignored until InitWeaponConfig has succeeded and while the item is switched off.
        /// Otherwise the speed is reset before the new use animation speeds it up again.
        /// </summary>
        public override void UseItem()
        {
            if (!ghostWeaponInitialized || !weaponSwitchedOn)
            {
                return;
            }

            SetAnimatorToDefault();
            EffectsOfItemUse();
        }

        /// <summary>
        /// Plays the use sound through the audio handle bound to this object, which
        /// InitWeaponConfig creates.
        /// </summary>
        [SkipRename]
        public void animation_OnUse()
        {
            CSingleton<CZombieKiller>.Instance.soundManager.PlayPlayerSound3D(EGamePlayerSounds.UseFirstAid3D, audioHandle, 1f);
        }

        [SkipRename]
        public void animation_AfterUse()
        {

        }

        /// <summary>
        /// Only a usable config marks the item initialised and switched on. Any other config is
        /// logged and leaves the flags as they were, so UseItem stays disabled on a fresh instance.
        /// </summary>
        public override void InitWeaponConfig(CConfigPlayerWeaponBase pWeaponConfig)
        {
            if (pWeaponConfig is CConfigPlayerWeaponUsable)
            {
                audioHandle = new CAudioHandle(this.gameObject);
                configWeapon = (CConfigPlayerWeaponUsable)pWeaponConfig;
                InitialCheck();
                this.weaponSwitchedOn = true;
                this.ghostWeaponInitialized = true;
            }
            else
            {
                CDebug.LogError("CTPSWeaponUsable -> InitWeaponConfig failed-> config is not CConfigPlayerWeaponUsable");
            }
        }

        public override void Aim(bool pEnable)
        {

        }

        public override void Reload()
        {

        }

        public override void Throw(Vector3 pTargetPosition)
        {

        }

        /// <summary>
        /// If the player survives, the item stays on and goes to Idle. On death it is switched off,
        /// so UseItem ignores later calls, and Death plays.
        /// </summary>
        public override void OnGameEnd(bool pPlayerSurvived)
        {
            if (pPlayerSurvived)
            {
                SetAnimatorToDefault();
                animator.Play("Idle", -1, 0);
            }
            else
            {
                weaponSwitchedOn = false;
                SetAnimatorToDefault();
                animator.Play("Death", -1, 0);
            }
        }

        /// <summary>
        /// Switching on or off flips the flag that UseItem checks and plays Draw or SwitchOff at
        /// normal speed.
        /// </summary>
        public override void SwitchOn()
        {
            this.weaponSwitchedOn = true;
            SetAnimatorToDefault();
            animator.Play("Draw", -1, 0);
        }

        public override void SwitchOff()
        {
            this.weaponSwitchedOn = false;
            SetAnimatorToDefault();
            animator.Play("SwitchOff", -1, 0);
        }
        #endregion

        #region Private methods

        private void InitialCheck()
        {
            if (useAnimationClip)
            {
                CAssert.IsAssigned(useAnimationClip);
            }

            if (useDrawItemAnim)
            {
                CAssert.IsAssigned(drawAnimationClip);
            }
        }

        private void EffectsOfItemUse()
        {
            animator.SetTrigger("Attack");

            // Fits the draw and use clip lengths together to attackRate and adds a 1.05 factor, so
            // the animation runs slightly faster; a missing draw clip counts as 0. For example, a
            // 0.5 s draw, a 1.5 s use and an attackRate of 2 give speed 1.05.
            animator.speed = 1.05f * (((drawAnimationClip ? drawAnimationClip.length : 0f) + useAnimationClip.length) / configWeapon.attackRate);
        }

        private void OnDestroy()
        {
         
        }

        private void SetAnimatorToDefault()
        {
            animator.speed = 1;
        }
        #endregion
    }
}
