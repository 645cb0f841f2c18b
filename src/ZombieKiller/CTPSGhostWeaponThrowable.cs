/*
 * Drives the third-person ghost copy of a throwable weapon, playing its animations and launching a
 * pooled grenade. InitWeaponConfig must run first, since it stores the config, the thrown body's
 * mass and the audio handle that the other methods read. Throw caches the target and starts the
 * throw animation at a speed fitted to the weapon's attack rate. animation_OnThrow then works out
 * a flight time from distance and view pitch, and releases a grenade from the Throwables pool with
 * a ballistic force aimed at the cached target. Attack, Aim, Reload and similar overrides do
 * nothing here.
 */
using ZombieKiller;
using UnityEngine;
using System;
using SolvoTix;
using Beebyte.Obfuscator;

namespace ZombieKiller
{
    [RequireComponent(typeof(Animator))]
    public class CTPSGhostWeaponThrowable : CTPSGhostWeaponBase
    {
        private CConfigPlayerWeaponThrowable configWeapon;

        [SerializeField]
        private bool useHoldAnim;

        [SerializeField, Tooltip("Povinne! Reference to hold animation clip")]
        private AnimationClip holdAnimationClip;

        [SerializeField]
        private bool useThrowAnim;

        [SerializeField, Tooltip("Povinne! Reference to throw animation clip")]
        private AnimationClip throwAnimationClip;

        [SerializeField]
        private bool useReloadAnim;

        [SerializeField, Tooltip("Povinne! Reference to reload animation clip")]
        private AnimationClip reloadAnimationClip;

        [Header("Spawn points")]
        [SerializeField, Tooltip("Povinne! Place from where object will be thrown")]
        private Transform thrownSpawnpoint;

        [NonSerialized]
        public CAudioHandle audioHandle;
        /// <summary>
        /// Together with the thrown body's mass, this value scales the ballistic velocity into the
        /// force passed to AddForce.
        /// </summary>
        private float grenadeThrowVectorTuneCoeff = 50f;
        private float mass;
        /// <summary>
        /// Flight time in seconds used by the ballistic solve; set in animation_OnThrow just before
        /// release.
        /// </summary>
        private float timeToTarget;
        private float additionalThrowTime;
        /// <summary>
        /// Target from the last Throw call, read later when the grenade is released.
        /// </summary>
        private Vector3 cachedTargetPosition;

        #region Properties
        /// <summary>
        /// Damage handed to the grenade. For the Grenade shop item it is the current map's grenade
        /// multiplier times the config damage; otherwise it is the config damage unchanged.
        /// </summary>
        private int WeaponDamageGhost
        {
            get
            {
                if (configWeapon.shopItemID == EShopItemID.Grenade)
                {
                    return CSingleton<CZombieKiller>.Instance.levelController.GetMapInfoForCurrentMap().grenadeDamageMultiplier * configWeapon.damage;
                }

                return configWeapon.damage;
            }
        }
        #endregion

        #region Base methods overrides
        /// <summary>
        /// A config of any other type is only logged, and the fields below are left unset.
        /// </summary>
        public override void InitWeaponConfig(CConfigPlayerWeaponBase pWeaponConfig)
        {
            if (pWeaponConfig is CConfigPlayerWeaponThrowable)
            {
                audioHandle = new CAudioHandle(this.gameObject);
                configWeapon = (CConfigPlayerWeaponThrowable)pWeaponConfig;
                // Mass comes from the rigidbody referenced by the config and scales the throw
                // force.
                mass = configWeapon.throwableItemRigidbody.mass;

                InitialCheck();
                this.weaponSwitchedOn = true;
            }
            else
            {
                CDebug.LogError("CTPSWeaponThrowable -> InitWeaponConfig failed-> config is not CConfigPlayerWeaponThrowable");
            }
        }

        public override void Attack(Vector3 pRayOrigin = default(Vector3), Vector3 pDirectionalVector = default(Vector3), int pDamage = 0, int pEnemyViewId = -1, string pPlayerName = "", bool pIsHeadshot = false)
        {

        }

        public override void SwayWithMeleeWeapon()
        {

        }

        public override void UseItem()
        {

        }

        /// <summary>
        /// Only caches the target and starts the animation. The grenade is released later, in
        /// animation_OnThrow, which reads the cached target.
        /// </summary>
        public override void Throw(Vector3 pTargetPosition)
        {
            cachedTargetPosition = pTargetPosition;
            SetAnimatorToDefault();
            EffectsOfAttack();
        }

        /// <summary>
        /// Needs Throw to have run first so that cachedTargetPosition is set. The pitch bonus is
        /// computed before the flight time because the flight time adds it, and the flight time
        /// must be ready before release because the force depends on it.
        /// </summary>
        [SkipRename]
        public void animation_OnThrow()
        {
            CalculateAdditionalThrowTime();

            // Flight time is the distance divided by 15, plus the pitch bonus. A target 30 units
            // away with no bonus gives 2 s.
            timeToTarget = Vector3.Distance(thrownSpawnpoint.position, cachedTargetPosition) / 15f + additionalThrowTime;
            ReleaseThrowableItem();
        }

        [SkipRename]
        public void animation_AfterThrow()
        {

        }

        public override void Aim(bool pState)
        {

        }

        public override void Reload()
        {

        }

        /// <summary>
        /// If the player survives, the weapon stays on and goes to Idle; on death it is switched
        /// off and plays Death. Both paths reset the speed first, so the clip plays at normal rate
        /// after a sped-up throw.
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
        private void EffectsOfAttack()
        {
            animator.SetTrigger("Throw");

            float clipsLength = (holdAnimationClip != null ? holdAnimationClip.length : 0f)
                + (throwAnimationClip != null ? throwAnimationClip.length : 0f)
                + (reloadAnimationClip != null ? reloadAnimationClip.length : 0f);

            // Speeds the animator so that the hold, throw and reload clips together last
            // attackRate seconds; unassigned clips count as 0. For example, clips of 0.5, 1.0 and
            // 0.5 s with an attackRate of 1 give speed 2.
            animator.speed = 1f * (clipsLength / configWeapon.attackRate);
        }

        private void ReleaseThrowableItem()
        {
            CSingleton<CZombieKiller>.Instance.soundManager.PlayPlayerSound3D(EGamePlayerSounds.ThrowItem, audioHandle, 1f);

            // Always takes the Grenade throwable, whatever the configured shop item. It is placed
            // at the spawn point with a random rotation before activation.
            GameObject throwable = CSingleton<CZombieKiller>.Instance.poolManager.Throwables.Get<CThrowablePoolId>((int)EThrowable.Grenade, true).gameObject;

            throwable.transform.position = thrownSpawnpoint.position;
            throwable.transform.rotation = UnityEngine.Random.rotation;

            // Only the Grenade shop item receives damage, fuse time and force values; any other
            // item is thrown as it comes from the pool.
            if (configWeapon.shopItemID == EShopItemID.Grenade)
            {
                throwable.GetComponent<CGrenade>().InitializeGrenade(WeaponDamageGhost, configWeapon.groundContactExplosionTime, configWeapon.hitForce, configWeapon.hitForceItems);
            }

            throwable.SetActive(true);
            throwable.GetComponent<Rigidbody>().AddForce(GetThrowVectorWithForce());
        }

        /// <summary>
        /// Always asserts the spawn point, and asserts each clip only when its use flag is on.
        /// </summary>
        private void InitialCheck()
        {
            CAssert.IsAssigned(thrownSpawnpoint);

            if (useHoldAnim)
            {
                CAssert.IsAssigned(holdAnimationClip);
            }
            if (useThrowAnim)
            {
                CAssert.IsAssigned(throwAnimationClip);
            }
            if (useReloadAnim)
            {
                CAssert.IsAssigned(reloadAnimationClip);
            }
        }

        private void SetAnimatorToDefault()
        {
            animator.speed = 1;
        }

        private Vector3 GetThrowVectorWithForce()
        {
            return GetThrowVector(thrownSpawnpoint.position, cachedTargetPosition, timeToTarget) * grenadeThrowVectorTuneCoeff * mass;
        }

        /// <summary>
        /// Adds flight time when the player looks upward. Unity reports upward pitch as 270 to 360
        /// degrees, so only views tilted up by 20 to 90 degrees reach the helper, together with the
        /// 340–270 angle range and the 0–4 second range. Level and downward views (below 270) and
        /// slight upward views (above 340) add nothing.
        /// </summary>
        private void CalculateAdditionalThrowTime()
        {
            float viewAngle = CSingleton<CGameController>.Instance.playerController.GetFirstPersonCharacterTransform().localEulerAngles.x;

            if (viewAngle < 270)
            {
                additionalThrowTime = 0;
                return;
            }

            if (viewAngle > 340)
            {
                additionalThrowTime = 0;
                return;
            }

            additionalThrowTime = CUtilsZK.ScaleValueToNewRange(340f, 270f, 0f, 4f, viewAngle);
        }

        /// <summary>
        /// Solves constant-gravity projectile motion for the launch velocity that reaches pTarget
        /// after pTimeToTarget seconds. Horizontal speed is the horizontal distance over time, and
        /// vertical speed is y/t plus half of g times t. For example, a target 10 units away at the
        /// same height with t = 1 gives 10 horizontally and about 4.9 vertically under a gravity of
        /// 9.81.
        /// </summary>
        private Vector3 GetThrowVector(Vector3 pOrigin, Vector3 pTarget, float pTimeToTarget)
        {
            Vector3 toTarget = pTarget - pOrigin;
            Vector3 toTargetXZ = toTarget;

            // Remove Y offset
            toTargetXZ.y = 0;

            float y = toTarget.y;
            float xz = toTargetXZ.magnitude;

            float t = pTimeToTarget;

            // v0y * t - .5f * g * t^2 = ry
            // v0y * t = ry + .5f * g * t^2
            // v0y = (ry / t) + .5f * g * t
            float v0y = y / t + 0.5f * Physics.gravity.magnitude * t;

            float v0xz = xz / t;

            Vector3 result = toTargetXZ.normalized;
            result *= v0xz;
            result.y = v0y;

            return result;
        }
        #endregion
    }
}
