/*
 * An abstract MonoBehaviour that sets the shared contract for a weapon held by a ghost. It caches
 * the Animator in Awake and resolves the owning ghost through the game controller singleton.
 * Subclasses implement setup from a config, attacking, aiming, reloading, switching on and off,
 * and the end-of-game reaction.
 */
using UnityEngine;
using SolvoTix;
using DG.Tweening;

namespace ZombieKiller
{
    public abstract class CTPSGhostWeaponBase : MonoBehaviour
    {
        /// <summary>
        /// This is resolved through the singleton on every access, so it always reflects the
        /// controller the game controller holds at that moment.
        /// </summary>
        protected CGhostController CGhostController => CSingleton<CGameController>.Instance.ghostController;
        /// <summary>
        /// The ghost is looked up by ghostIndex each time; nothing in this class assigns
        /// ghostIndex, so it stays 0 unless a subclass sets it.
        /// </summary>
        protected CGhost Ghost => CSingleton<CGameController>.Instance.ghostController.GetGhostWithIndex(ghostIndex);

        protected Animator animator;

        public bool ghostWeaponInitialized = false;
        protected bool weaponSwitchedOn = false;

        protected int ghostIndex;

        protected bool IsGunReloading = false;
        protected bool IsAiming = false;

        private void Awake()
        {
            // The Animator is fetched once here, so subclasses can use it from InitWeaponConfig
            // onward; the melee subclass requires this component.
            this.animator = GetComponent<Animator>();
        }

        public abstract void InitWeaponConfig(CConfigPlayerWeaponBase pWeaponConfig);
        public abstract void Attack(Vector3 pRayOrigin = default(Vector3), Vector3 pDirectionalVector = default(Vector3), int pDamage = 0, int pEnemyViewId = -1, string pPlayerName = "", bool pIsHeadshot = false);
        public abstract void UseItem();
        public abstract void SwayWithMeleeWeapon();
        public abstract void Throw(Vector3 pTargetPosition);
        public abstract void Aim(bool pEnable);
        public abstract void Reload();

        public abstract void OnGameEnd(bool pPlayerSurvived);
        public abstract void SwitchOn();
        public abstract void SwitchOff();
    }
}
