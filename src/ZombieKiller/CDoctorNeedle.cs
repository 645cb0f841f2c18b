/*
 * Syringe thrown by an enemy. ReleaseObject detaches it into the pool holder, turns it toward the
 * target and launches it with a force taken from a ballistic arc, whose flight time comes from a
 * curve keyed by distance. It also plays its own destroy and hit sounds.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CDoctorNeedle : CThrowableObject
    {
        [SerializeField]
        [Tooltip("Jak dlouho poletí kamen vržený z dané vzdálenosti.")]
        private AnimationCurve needleFlightTimeCurve;

        public override void ReleaseObject()
        {
            timeSpawned = Time.time;

            Vector3 targetVector = owner.attackTargetHit.position - transform.position;
            // Vector3.SignedAngle around the up axis tells targets to the left of forward apart
            // from targets to the right; measured from the target, so 180 - angle turns toward it.
            float targetAngle = Vector3.SignedAngle(targetVector, Vector3.forward, Vector3.up);
            float rotationToTarget = 180f - targetAngle;

            LeanTween.rotate(gameObject, new Vector3(90f, rotationToTarget, 0), 0.52f);

            transform.parent = CSingleton<CZombieKiller>.Instance.poolManager.InteractiveObjects.GetPoolHolder(EInteractiveObject.DoctorNeedle.ToString());

            gameObject.layer = 10;

            // Physics moves the needle only from this point on.
            rigid.isKinematic = false;

            // The flight time is looked up by the distance to attackTargetTransform, while the aim
            // point is attackTargetHit.
            float targetDistance = Vector3.Distance(owner.movementController.attackTargetTransform.position, transform.position);
            Vector3 throwForce = GetThrowVectorWithForce(targetDistance);

            rigid.AddForce(throwForce);
        }

        protected override void PlayDestroySound()
        {
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound3D(EGameEnemyAdditionalSounds.DoubleDoctorDestroySyringe, audioHandle);
        }

        protected override void PlayHitTargetSound()
        {
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound3D(EGameEnemyAdditionalSounds.DoubleDoctorSyringeHitPlayer, audioHandle);
        }

        private Vector3 GetThrowVectorWithForce(float pDistance)
        {
            // With the default 0.02 s fixed step, AddForce in Force mode changes velocity by F ×
            // 0.02 / mass, so scaling by 50 × mass makes the computed velocity exactly that
            // change.
            return GetThrowVector(transform.position, owner.attackTargetHit.position, needleFlightTimeCurve.Evaluate(pDistance)) * 50f * rigid.mass;
        }

        /// <summary>
        /// Vrátí vektor síly o jaké je nutné zasáhnout projektil aby doletěl z pOrigin do pTarget za daný čas pTimeToTarget
        /// </summary>
        /// <returns></returns>
        private Vector3 GetThrowVector(Vector3 pOrigin, Vector3 pTarget, float pTimeToTarget)
        {
            // Solves constant-gravity motion for the starting velocity: horizontal speed is
            // distance over time, and vertical speed is y / t + g × t / 2. For 10 m over level
            // ground, t = 1 s and g = 9.81, this gives 10 m/s forward and 4.905 m/s up; t must not
            // be zero.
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
