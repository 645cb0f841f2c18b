/*
 * Mutant enemy that throws a pooled stone at distant targets and uses a normal attack up close.
 * GetAttackType separates the two cases at closeAttackRange + 1. The throw locks position, stops
 * hit reactions and plays the special animation. Two animation events complete it: the first takes
 * a stone from the pool and holds it kinematically on the throw bone, and the second gives it
 * specialDamage and releases it. attackRange is widened when the approach ends and restored from
 * the value saved at init after each throw and on reactivation.
 */
using UnityEngine;
using SolvoTix;
using WelsarioGames;
namespace ZombieKiller {
    public class CEnemyHulk : CEnemyBase {



        [SerializeField]
        [Tooltip("Kost, ke které se připojí vrhaný kámen.")]
        Transform throwBone;


        [SerializeField]
        [Tooltip("Jak dlouho poletí kamen vržený z dané vzdálenosti.")]
        AnimationCurve stoneFlightTimeCurve;



        const float RELEASE_STONE_DELAY = 1.3f;
        const float STONE_LOCAL_SCALE = 2f;



        #region -= SHARED VARS =-
        /// <summary>
        /// Inspector attack range saved in InitAction; the other methods change attackRange
        /// temporarily and restore it from here.
        /// </summary>
        float origAttackRange;
        /// <summary>
        /// Stone currently held or thrown; kept so that a stone not yet released can be hit when
        /// the hulk dies.
        /// </summary>
        CMutantStone activeStone;
        #endregion



        protected override void OnBeforeActivateAction() {
            // Destroys the first child of the throw bone, where a stone from an interrupted throw
            // is still attached.
            if (throwBone.childCount != 0) {
                Destroy(throwBone.GetChild(0).gameObject);
            }
            lockPosition = false;
        }



        #region -= INITS =-
        protected override void InitAction() {
            origAttackRange = attackRange;
        }
        #endregion



        protected override void OnAfterActivateAction() {
            attackRange = origAttackRange;
        }



        #region -= ATTACK =-
        protected override bool GetAttackType() {
            float distToTarget = movementController.GetDistanceToAttackTarget();
            // Returns true up to closeAttackRange + 1 (4 units for a close range of 3) and false
            // beyond it.
            if (distToTarget > closeAttackRange + 1) {
                return false;
            }
            return true;
        }



        protected override void UseAttackType() {
            if (useNormalAttack) {
                NormalAttack();
            } else {
                // Hit reactions stay off until ReleaseStone turns them back on.
                reactsOnHit = false;
                lockPosition = true;

                animatorController.SetAnimatorBool("Attack", true);
                animatorController.SetAnimatorFloat("Attack_type", 0f);
                animatorController.SetAnimatorFloat("Attack_special", 1f);
                animatorController.SetAnimatorBool("Attack", false, 0.1f);

                attackRange = closeAttackRange;

                // After attackRate seconds the saved range returns; until then the target has to
                // be within closeAttackRange.
                this.Timer(() => attackRange = origAttackRange, attackRate);
                attackRange = Mathf.Max(closeAttackRange, attackRange);
                // Clearing the flag lets CloseToAttackRangeAction run again on the next approach.
                closeToAttackRangeActionDone = false;
                // The position lock lasts 3.5 s, whenever the stone is actually released.
                this.Timer(() => lockPosition = false, 3.5f);
            }
        }
        #endregion



        protected override void AfterDeathAction() {
            // Only a stone that is still active and not yet hittable, that is, not yet released,
            // is made hittable and hit once with 1 damage.
            if (activeStone != null && activeStone.gameObject.activeSelf && !activeStone.hittable) {
                activeStone.hittable = true;
                activeStone.RecieveHit(1, default(Vector3));
            }
            base.AfterDeathAction();
        }



        #region -= NORMAL ATTACK =-
        void NormalAttack() {
            animatorController.SetAnimatorFloat("Attack_type", -1);
            animatorController.SetAnimatorFloat("Attack_special", 0);
            animatorController.SetAnimatorBool("Attack", false, 0.1f);
        }



        #region -= ANIMATION EVENT =-
        [Beebyte.Obfuscator.SkipRename]
        public void animation_ThrowStone() {
            ThrowStone();
        }
        #endregion



        void ThrowStone() {
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound3D(EGameEnemyAdditionalSounds.MutantThrowRock, audioHandle);
            // Entry 1 of InteractiveObjects is used as the stone; it needs a Rigidbody and a
            // CMutantStone in its children.
            Transform stone = CSingleton<CZombieKiller>.Instance.poolManager.InteractiveObjects.Get<Transform>(1);

            stone.parent = throwBone;
            stone.localPosition = Vector3.zero;
            stone.localRotation = Quaternion.identity;
            stone.localScale = Vector3.one * STONE_LOCAL_SCALE;

            stone.gameObject.SetActive(true);
            // Kinematic while parented, so physics does not pull it off the bone before release.
            stone.GetComponent<Rigidbody>().isKinematic = true;

            activeStone = stone.GetComponentInChildren<CMutantStone>();
            activeStone.hittable = false;

            // Moves activityStart to 1.6 s from now: the 1.3 s release delay plus 0.3.
            activityStart = Time.time + RELEASE_STONE_DELAY + 0.3f;
        }
        #endregion



        #region -= CLOSE TO ACTION RANGE =-
        protected override void CloseToAttackRangeAction() {
            if (closeToAttackRangeActionDone) {
                return;
            }

            // Stops the agent where it stands and sets the range to the current distance plus 1,
            // so the attack starts from here; setting nextAttack to now allows it at once.
            movementController.navMeshAgent.destination = transform.position;
            attackRange = movementController.GetDistanceToAttackTarget() + 1;
            nextAttack = Time.time;

            base.CloseToAttackRangeAction();
        }
        #endregion



        #region -= ANIMATION EVENT =-
        [Beebyte.Obfuscator.SkipRename]
        public void animation_ReleaseStone() {
            ReleaseStone();
        }
        #endregion



        void ReleaseStone() {
            // Init comes before ReleaseObject so the stone carries this hulk and specialDamage
            // when it leaves the hand.
            activeStone.Init(this, specialDamage);
            activeStone.ReleaseObject();
            reactsOnHit = true;
        }



        /// <summary>
        /// Flight time comes from stoneFlightTimeCurve at the given distance, and the resulting
        /// velocity is scaled by 50 and by the stone's mass.
        /// </summary>
        Vector3 GetThrowVectorWithForce(float pDistance) {
            return GetThrowVector(activeStone.transform.position, hittableTarget.transform.position, stoneFlightTimeCurve.Evaluate(pDistance)) * 50 * activeStone.GetComponent<Rigidbody>().mass;
        }



        /// <summary>
        /// Solves the launch velocity for a fixed flight time t, which must be positive. Horizontal
        /// speed is xz / t, and vertical speed is y / t + g·t/2 so that gravity brings the stone
        /// down on the target. Example: 10 units away, 2 up, t = 1 s and g = 9.81 give a horizontal
        /// speed of 10 and a vertical speed of 6.905.
        /// </summary>
        Vector3 GetThrowVector(Vector3 pOrigin, Vector3 pTarget, float pTimeToTarget) {
            Vector3 toTarget = pTarget - pOrigin;
            Vector3 toTargetXZ = toTarget;
            toTargetXZ.y = 0;

            float y = toTarget.y;
            float xz = toTargetXZ.magnitude;

            float t = pTimeToTarget;
            float v0y = y / t + 0.5f * Physics.gravity.magnitude * t;
            float v0xz = xz / t;

            Vector3 result = toTargetXZ.normalized;
            result *= v0xz;
            result.y = v0y;

            return result;
        }
    }
}
