/*
 * A mutant's thrown stone. On release it is parented under its pool holder, switched to physics
 * and launched with a force computed to reach the owner's attack target in a time read from a
 * distance curve. Destruction and target-hit sounds come from the enemy sound set.
 */
using SolvoTix;
using UnityEngine;
using ZombieKiller;

namespace ZombieKiller
{
    public class CMutantStone : CThrowableObject
    {
        [SerializeField, Tooltip("Jak dlouho poletí kamen vržený z dané vzdálenosti.")]
        AnimationCurve stoneFlightTimeCurve;

        public CMutantStone()
        {

        }

        public override void ReleaseObject()
        {
            transform.parent = CSingleton<CZombieKiller>.Instance.poolManager.InteractiveObjects.GetPoolHolder(EInteractiveObject.MutantStone.ToString());
            gameObject.layer = 10;
            rigid.isKinematic = false;
            // The distance to the target is the key into stoneFlightTimeCurve, so the curve sets
            // flight time per distance.
            var distance = Vector3.Distance(owner.attackTargetHit.position, transform.position);
            Vector3 throwvector = GetThrowVectorWithForce(distance);
            rigid.AddForce(throwvector);
            rigid.AddTorque(Vector3.left * 100f, ForceMode.Acceleration);
        }

        protected override void PlayDestroySound()
        {
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound3D(EGameEnemyAdditionalSounds.MutantDestroyRock, audioHandle);
        }

        protected override void PlayHitTargetSound()
        {
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound3D(EGameEnemyAdditionalSounds.MutantRockHitPlayer, audioHandle);
        }

        /// <summary>
        /// GetThrowVector returns a velocity. Multiplying by mass and 50 turns it into the force
        /// that, applied over one 1/50 s physics step with the default ForceMode.Force, adds
        /// exactly that velocity.
        /// </summary>
        Vector3 GetThrowVectorWithForce(float pDistance)
        {
            //power of 50 to match FixedUpdate rate
            return GetThrowVector(transform.position, owner.attackTargetHit.position, stoneFlightTimeCurve.Evaluate(pDistance)) * 50f * rigid.mass;
        }

        /// <summary>
        /// Solves projectile motion for a launch velocity that reaches pTarget after pTimeToTarget
        /// seconds: horizontal speed is distance over time, and vertical speed is y/t + g·t/2.
        /// Example: a target 10 m away on flat ground with t = 1 and g = 9.81 gives 10 horizontal
        /// and 4.905 vertical. t must be above zero.
        /// </summary>
        Vector3 GetThrowVector(Vector3 pOrigin, Vector3 pTarget, float pTimeToTarget)
        {
            Vector3 toTarget = pTarget - pOrigin;
            Vector3 toTargetXZ = toTarget;
            toTargetXZ.y = 0;

            float y = toTarget.y;
            float xz = toTargetXZ.magnitude;

            float t = pTimeToTarget;
            float vy = y / t + 0.5f * Physics.gravity.magnitude * t;
            float vxz = xz / t;

            Vector3 result = toTargetXZ.normalized;
            result *= vxz;
            result.y = vy;

            return result;
        }
    }
}
