/*
 * Drives a ghost's melee weapon. InitWeaponConfig must run first: it stores the melee config,
 * creates the audio handle and asserts the three attack clips. SwayWithMeleeWeapon handles only
 * the visuals and sound, playing a random attack clip at a speed fitted to the attack rate. Attack
 * handles the hit: it resets animator speed, lets the multiplayer master apply enemy damage, then
 * raycasts and feeds the hit collider's force, damage and sound components. SwitchOn, SwitchOff
 * and OnGameEnd reset the speed before playing their named states.
 */
using UnityEngine;
using Beebyte.Obfuscator;
using SolvoTix;

namespace ZombieKiller
{
    [RequireComponent(typeof(Animator))]
    public class CTPSGhostWeaponMelee : CTPSGhostWeaponBase
    {
        /// <summary>
        /// This stays null until InitWeaponConfig accepts a melee config; Attack and
        /// SwayWithMeleeWeapon dereference it, so they must not run before that.
        /// </summary>
        private CConfigPlayerWeaponMelee configWeapon;

        [SerializeField]
        [Tooltip("Povinne! Reference to attack 1 animation clip")] private AnimationClip attackAnimationClip1 = null;
        [SerializeField]
        [Tooltip("Povinne! Reference to attack 2 animation clip")] private AnimationClip attackAnimationClip2 = null;
        [SerializeField]
        [Tooltip("Povinne! Reference to attack 3 animation clip")] private AnimationClip attackAnimationClip3 = null;
        [System.NonSerialized]
        public CAudioHandle audioHandle;

        public override void SwayWithMeleeWeapon()
        {
            EffectsOfAttack();
        }

        public override void Attack(Vector3 pRayOrigin = default(Vector3), Vector3 pDirectionalVector = default(Vector3), int pDamage = 0, int pEnemyViewId = -1, string pPlayerName = "", bool pIsHeadshot = false)
        {
            // Speed is reset first because EffectsOfAttack may have left the animator running
            // faster or slower than 1.
            SetAnimatorToDefault();
            AttackWithRaycast(pRayOrigin, pDirectionalVector, pDamage, pEnemyViewId, pPlayerName, pIsHeadshot);
            ActionAfterAttack();

        }

        public override void UseItem() { }
        public override void Throw(Vector3 pTargetPosition) { }
        public override void Reload() { }

        [SkipRename]
        public void animation_Attack()
        {
        }

        public override void InitWeaponConfig(CConfigPlayerWeaponBase pWeaponConfig)
        {
            // The type check guards the cast; on a mismatch nothing is set, so configWeapon stays
            // null and ghostWeaponInitialized stays false.
            if (pWeaponConfig is CConfigPlayerWeaponMelee)
            {
                audioHandle = new CAudioHandle(gameObject);
                configWeapon = (CConfigPlayerWeaponMelee)pWeaponConfig;
                InitialCheck();
                weaponSwitchedOn = true;
                ghostWeaponInitialized = true;
            }
            else
            {
                CDebug.LogError("CTPSWeaponMelee -> InitWeaponConfig failed-> config is not CConfigPlayerWeaponMelee");
            }
        }

        public override void SwitchOn()
        {
            weaponSwitchedOn = true;
            SetAnimatorToDefault();
            // Normalized time 0 restarts the state from its first frame, even if it is already
            // playing.
            animator.Play("Draw", -1, 0f);
        }

        public override void SwitchOff()
        {
            weaponSwitchedOn = false;
            SetAnimatorToDefault();
            animator.Play("SwitchOff", -1, 0f);
        }

        public override void OnGameEnd(bool pPlayerSurvived)
        {
            // A surviving player keeps weaponSwitchedOn unchanged and goes to Idle; otherwise the
            // weapon is marked off and Death plays.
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

        public override void Aim(bool pState) { }

        void InitialCheck()
        {
            // All three clips are required because EffectsOfAttack reads their lengths to set the
            // animator speed.
            CAssert.IsAssigned(attackAnimationClip1);
            CAssert.IsAssigned(attackAnimationClip2);
            CAssert.IsAssigned(attackAnimationClip3);
        }

        void SetAnimatorToDefault()
        {
            animator.speed = 1f;
        }

        //FIRE
        private void AttackWithRaycast(Vector3 pRayOrigin = default(Vector3), Vector3 pDirectionalVector = default(Vector3), int pDamage = 0, int pEnemyViewId = -1, string pPlayerName = "", bool pIsHeadshot = false)
        {

            // Only the master client in a multiplayer game applies enemy damage, by view id,
            // through the enemy manager; the raycast below runs in every case.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode && CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
            {
                CSingleton<CGameController>.Instance.enemyManager.MultiplayerDamageEnemy(pEnemyViewId, pDamage, pPlayerName, pIsHeadshot);
            }

            RaycastHit hit;
            // The ray stops at weaponRange; on a miss nothing further happens.
            if (Physics.Raycast(pRayOrigin, pDirectionalVector, out hit, configWeapon.weaponRange))
            {
                CPartialDamageHandler pPartialDamageRep = hit.collider.GetComponent<CPartialDamageHandler>();
                Rigidbody rep_RB = hit.collider.GetComponent<Rigidbody>();
                CHittableObject cHittableObject = hit.collider.GetComponent<CHittableObject>();
                CHitMaterialSound cHitMaterialSound = hit.collider.GetComponent<CHitMaterialSound>();
                if (rep_RB != null)
                {
                    // The force pushes the body into the surface, opposite the hit normal; it is
                    // skipped for layer 10 and for colliders that take partial damage.
                    if (rep_RB.gameObject.layer != 10 && pPartialDamageRep == null)
                    {
                        rep_RB.AddForce(-hit.normal * configWeapon.hitForceItems);
                    }
                }
                if (pPartialDamageRep != null)
                {
                    pPartialDamageRep.HitPosition(hit.point, false, 0);
                    // The damage direction is the reversed, normalized ray direction, so it points
                    // back toward the attacker.
                    pPartialDamageRep.RecievePartialDamage(pDamage, -pDirectionalVector.normalized, 0f, true, true, 1);
                }
                if (cHittableObject != null)
                {
                    cHittableObject.RecieveHit(pDamage);
                }
                if (cHitMaterialSound != null)
                {
                    cHitMaterialSound.PlayHitSound();
                }
            }
        }

        private void EffectsOfAttack()
        {
            // With int bounds the upper value is excluded, so 0 to 2 picks one of the three
            // attacks with equal chance.
            switch (Random.Range(0, 3))
            {
                case 0:
                    animator.Play("Attack 1", -1, 0f);
                    // Speed is clip length divided by attackRate, so the clip lasts attackRate
                    // seconds: a 1.2 s clip with attackRate 0.6 plays at speed 2.
                    animator.speed = (1 / configWeapon.attackRate) * attackAnimationClip1.length;
                    break;
                case 1:
                    animator.Play("Attack 2", -1, 0f);
                    animator.speed = (1 / configWeapon.attackRate) * attackAnimationClip2.length;
                    break;
                case 2:
                    animator.Play("Attack 3", -1, 0f);
                    animator.speed = (1 / configWeapon.attackRate) * attackAnimationClip3.length;
                    break;
                default:
                    break;
            }
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMeleeWeaponAttackSound3D(configWeapon.meleeAttackSoundsType, audioHandle, configWeapon.attackRate * attackAnimationClip1.length);
        }

        private void ActionAfterAttack()
        {
            // Only weapons that don't repeat on hold go through SetIdle, which just resets
            // animator speed to 1.
            if (!configWeapon.repeatOnHold)
            {
                SetIdle();
            }
        }

        private void SetIdle()
        {
            SetAnimatorToDefault();
        }

        private void OnDestroy()
        {

        }
    }
}
