/*
 * An enemy rocket. InitRocket stores the launch force, homing force, a fixed target point and
 * damage. ReleaseObject lifts the rocket and tilts it toward the target over navigationStartDelay
 * seconds, after which Timer calls NavigateToTarget to push it toward that point. It explodes when
 * a collision happens near the owner's attack target, which then takes damage, or when collisions
 * use up its health. Its explosion takes the place of the base disable animation.
 */
using System.Collections;
using System.Collections.Generic;
using SolvoTix;
using UnityEngine;
using ZombieKiller;

namespace ZombieKiller
{
    public class CRocket : CThrowableObject
    {
        /// <summary>
        /// Added, in degrees, to the computed tilt angle.
        /// </summary>
        [SerializeField, Tooltip("Offset natočení rakety na hráče. -25 = přímo na hráče, -50 = natočena dolu, 0 = natočena nahoru")]
        float angleOffset = -35f;
        [SerializeField] float navigationStartDelay = 1f;

        /// <summary>
        /// launchForce, navigateToTargetForce and targetPosition are set only by InitRocket, which
        /// must run before ReleaseObject.
        /// </summary>
        float launchForce;
        float navigateToTargetForce;
        Vector3 targetPosition;
        [SerializeField] AnimationCurve rocketYpoCurve;

        #region serialized
        [SerializeField, Tooltip("Mesh rakety (není na stejném objektu).")] MeshRenderer rocketRenderer;

        [Header("Light")]
        [SerializeField, Tooltip("Refference to light."), Space(7)]
        Light lightFlash;
        [SerializeField, Tooltip("Refference to explosion smoke particle system.")]
        ParticleSystem explosionSmokeParticles;
        [SerializeField, Tooltip("Refference to explosion sparks particle system.")]
        ParticleSystem explosionSparksParticles;
        [SerializeField, Tooltip("Refference to explosion particle system.")]
        ParticleSystem explosionParticles;
        [SerializeField, Tooltip("Refference to explosion shockwave particle system.")]
        ParticleSystem explosionShockwaveParticles;
        [SerializeField, Tooltip("Refference to engine fire particle system.")]
        ParticleSystem engineFireParticles;
        float lightDuration = 0.05f;

        #endregion

        #region interface methods
        public override void ReleaseObject()
        {
            engineFireParticles.Play();

            var throwByDistance = targetPosition - transform.position;
            var distance = Vector3.Distance(targetPosition, transform.position);

            rigid.isKinematic = false;

            //Lift rocket
            rigid.AddForce(Vector3.up * launchForce, ForceMode.Acceleration);

            // Height predicted from the launch force, taken relative to the target's height.
            var heightOffset = GetPredictedRocketYpos() - targetPosition.y;

            // Atan2(distance, heightOffset) is the angle between straight up and the line from the
            // predicted height down to the target. Example: distance 10 and heightOffset 10 give
            // 45°, which is negated to -45 and shifted by the default -35 to -80.
            var angle = Mathf.Atan2(distance, heightOffset);
            angle = -RadianToDegree(angle);
            angle += angleOffset;

            // The cross product with up is horizontal and perpendicular to the direction to the
            // target, so rotating around it tips the nose toward or away from the target.
            var axis = Vector3.Cross(throwByDistance, Vector3.up);

            // PrepareForNavigation runs when the rotation completes; Reset cancels this tween when
            // the rocket returns to the pool.
            LeanTween.rotateAround(gameObject, axis, angle, navigationStartDelay).setOnComplete(PrepareForNavigation);
        }

        /// <summary>
        /// A collision within distanceToHit of the target hits it; any other collision costs one
        /// health, and with the base default of 1 health the first miss destroys the rocket. With
        /// no owner, only the second path is possible.
        /// </summary>
        void OnCollisionEnter(Collision collision)
        {
            var dist = owner != null ? Vector3.Distance(transform.position, owner.attackTargetHit.position) : float.MaxValue;
            if (owner != null && !destroyed && dist < distanceToHit)
            {
                owner.HitAttackTarget(false, damage);
                DisableAndPoolObject(false);
            }
            else
            {
                RecieveHit(1);
            }
        }
        #endregion

        public void InitRocket(float pLaunchForce, float pNavigateToTargetForce, Vector3 pTargetPosition, int pDamage)
        {
            launchForce = pLaunchForce;
            navigateToTargetForce = pNavigateToTargetForce;
            targetPosition = pTargetPosition;
            damage = pDamage;
        }

        void PrepareForNavigation()
        {
            // Physics stays frozen until NavigateToTarget runs and turns it back on.
            rigid.isKinematic = true;

            // The rocket can be pooled during the tilt, in which case navigation is not started.
            if (!gameObject.activeSelf)
            {
                Debug.LogError(gameObject.name + " PrepareForNavigation failed. Rocket inited: " + isInited);
                return;
            }

            this.Timer(NavigateToTarget, 0.1f, true);
        }

        /// <summary>
        /// Steers toward the point stored by InitRocket, not the target's current position, adding
        /// navigateToTargetForce as acceleration along the straight line on each call.
        /// </summary>
        void NavigateToTarget()
        {
            rigid.isKinematic = false;

            var throwingDir = targetPosition - transform.position;

            rigid.AddForce(throwingDir.normalized * navigateToTargetForce, ForceMode.Acceleration);
        }

        /// <summary>
        /// Example: π/2 rad gives 90°.
        /// </summary>
        float RadianToDegree(float angle)
        {
            return angle * (180.0f / Mathf.PI);
        }

        /// <summary>
        /// The curve maps launch force to the height the rocket is expected to reach; it is used
        /// only for the tilt angle.
        /// </summary>
        float GetPredictedRocketYpos()
        {
            return rocketYpoCurve.Evaluate(launchForce);
        }

        /// <summary>
        /// Replaces the base version without calling it, so the base animator flag and sound
        /// selection are not used. Instead the mesh is hidden and the explosion is shown.
        /// </summary>
        protected override void OnDisableAndPool(bool pDestroyObject)
        {
            rocketRenderer.enabled = false;

            if (gameObject.activeSelf)
            {
                PlayExplosionEffects();
            }
        }

        protected override void PlayDestroySound()
        {
            PlayExplosionEffects();
        }

        protected override void PlayHitTargetSound()
        {
            PlayExplosionEffects();
        }

        /// <summary>
        /// Coroutines cannot start on an inactive object, so effects are skipped in that case.
        /// </summary>
        void PlayExplosionEffects()
        {
            if (!gameObject.activeSelf)
            {
                Debug.Log("Cant PlayExplosionEffects. " + gameObject.name + " is not active");
                return;
            }

            engineFireParticles.Stop();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnvironmentSound3D(EGameEnvironmentSounds.Explosion, audioHandle);
            explosionSmokeParticles.Play();
            explosionSparksParticles.Play();
            explosionShockwaveParticles.Play();
            explosionParticles.Play();
            StartCoroutine(LightFlash());
        }

        /// <summary>
        /// Turns the light on for lightDuration, 0.05 s, and then off again.
        /// </summary>
        IEnumerator LightFlash()
        {
            lightFlash.GetComponent<Light>().enabled = true;
            yield return new WaitForSeconds(lightDuration);
            lightFlash.GetComponent<Light>().enabled = false;
        }

        #region reset abstract

        /// <summary>
        /// Overrides the base Reset completely: it restores the visible mesh, stops the engine fire
        /// and zeroes the local pose so the pooled rocket can be launched again.
        /// </summary>
        protected override void Reset()
        {
            gameObject.SetActive(false);
            LeanTween.cancel(gameObject);
            rocketRenderer.enabled = true;
            engineFireParticles.Stop();
            destroyed = false;
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.transform.localRotation = Quaternion.identity;
            isInited = false;
        }
        #endregion
    }
}
