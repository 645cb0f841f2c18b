using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public abstract class CFPSWeaponBase : MonoBehaviour
    {
        #region Protected fields 
        protected float actualCrosshairSpread; 
        protected float crosshairSpread;

        protected bool weaponIsShopItem;
        protected bool progressiveDamage;
        protected Animator animator;

        // Time of next attack
        protected float nextAttack;

        protected CFPSWeaponController WeaponController
        {
            get
            {
                return CSingleton<CGameController>.Instance.playerController.weaponController;
            }
        }

        protected bool weaponInitialized;

        protected bool weaponSwitchedOn;
        #endregion

        #region Public methods
        public abstract void InitWeaponConfig(CConfigPlayerWeaponBase pWeaponConfig);
        public abstract void ActivateWeapon(bool pActivated);
        public abstract void OnGameEnd(bool pPlayerSurvived);
        public abstract void OnIdleActions();

        /// <summary>
        ///     This method is called when player hits reload key.
        /// </summary>
        public abstract bool CanReload();

        public abstract void StartReload();

        /// <summary>
        /// This method is called when weapon button deactivated (switched off) - right after button was pressed (Firemode changed to inactive).
        /// It might be used to trigger weapons animation played when changing weapon.
        /// It is not called when button first initialized (see DoSwitchOn method).
        /// </summary>
        public abstract void DoSwitchOff();

        /// <summary>
        /// This method is called when weapon button activated (Firemode changed to active). 
        /// </summary>
        public abstract void DoSwitchOn();

        public abstract void CheckHudForWeaponType();

        private void Awake()
        {
            animator = GetComponent<Animator>();            
        }

        /// <summary>
        /// Toggles aiming. When aiming is activated crosshair spread is lowered. 
        /// </summary>
        public abstract bool SetAiming(bool pState);

        protected abstract void SetInitialCrosshair();
        #endregion
    }
}
