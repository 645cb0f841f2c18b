/*
 * Barrel that explodes when its hittable base would disable it. After a short random delay it
 * hides its mesh, shows the destroyed version, plays sound, particles and a light flash, and
 * applies force and damage that fall off with distance to everything in a sphere. Damage scales
 * with the current map's barrelDamageMultiplier, and each enemy handler is told how many handlers
 * the blast caught.
 */
using SolvoTix;
using UnityEngine;
using System.Collections;

namespace ZombieKiller

{
    public class CExplosiveBarrel : CHittableObject {
        /// <summary>
        /// Reference:
        /// </summary>
        [Header("Prefabs:")]
        [Space (7)]
        
        [Tooltip("Reference to explosion prefab.")]
        [SerializeField]
        private Transform explosionPrefab;

        [Tooltip("Reference to destroyed barrel prefab.")]
        [SerializeField] 
        private Transform destroyedBarrelPrefab;

        [Header("Light")]
        [Space(7)]
        
        [Tooltip("Refference to light.")]
        [SerializeField] 
        private Light lightFlash;

        /// <summary>
        /// Particles:
        /// </summary>
        [Tooltip("Refference to explosion smoke particle system.")]
        [SerializeField]
        private ParticleSystem explosionSmokeParticles;
        [Tooltip("Refference to explosion sparks particle system.")]
        [SerializeField]
        private ParticleSystem explosionSparksParticles;
        [Tooltip("Refference to explosion particle system.")]
        [SerializeField] 
        private ParticleSystem explosionParticles;
        [Tooltip("Refference to explosion shockwave particle system.")]
        [SerializeField] 
        private ParticleSystem explosionShockwaveParticles;
        
        /// <summary>
        /// Private references
        /// </summary>
        private MeshRenderer meshRenderer;
        private MeshCollider meshCollider;
        private Rigidbody rigidBody;
        /// <summary>
        /// Drawn once in Awake, so each barrel keeps the same fuse delay, and barrels set off
        /// together go off at different moments.
        /// </summary>
        private float randomTime;
        /// <summary>
        /// Never reset, so each instance explodes at most once, even if it is hit again while its
        /// fuse is running.
        /// </summary>
        private bool explode;
        private CAudioHandle audioHandle;
        
        /// <summary>
        /// Customizable options to adjust in editor:
        /// </summary>
        [Header("Customizable Options:")]
        [Space (7)]
        [Tooltip("How long the light flash is visible.")]
        [SerializeField] 
        private float lightDuration = 0.2f;
        [Tooltip("Minimum time before the barrel explodes.")]
        [SerializeField] 
        private float minTimeToExplosion = 0.05f;
        [Tooltip("Maximum time before the barrel explodes.")]
        [SerializeField] 
        private float maxTimeToExplosion = 0.25f;
        [Tooltip("How far the explosion will reach.")]
        [SerializeField] 
        private float explosionRadius = 10f;
        [Tooltip("With how much force will explosion affect objects around itself.")]
        [SerializeField] 
        private float explosionForce = 100f;

        private int _damageOfBarrel = 1; 
        /// <summary>
        /// Holds the base damage; the getter multiplies it by the current map's multiplier on every
        /// read, so a base of 1 with a multiplier of 3 gives 3.
        /// </summary>
        public int damageOfBarrel
        {
            get
            {
                return _damageOfBarrel * CSingleton<CZombieKiller>.Instance.levelController.GetMapInfoForCurrentMap().barrelDamageMultiplier;
            }
            set { _damageOfBarrel = value; }
        }

        private void Awake ()
        {
            CAssert.IsAssigned(explosionPrefab);
            CAssert.IsAssigned(destroyedBarrelPrefab);
            CAssert.IsAssigned(lightFlash);

            CAssert.IsAssigned(explosionParticles);
            CAssert.IsAssigned(explosionSmokeParticles);
            CAssert.IsAssigned(explosionSparksParticles);            
            CAssert.IsAssigned(explosionShockwaveParticles);
            
            meshRenderer = GetComponent<MeshRenderer>();
            meshCollider = GetComponent<MeshCollider>();
            rigidBody = GetComponent<Rigidbody>();
            
            CAssert.IsAssigned(meshRenderer);
            CAssert.IsAssigned(meshCollider);
            CAssert.IsAssigned(rigidBody);

            // The float overload of Random.Range includes both ends, so with the default values
            // the delay lies between 0.05 and 0.25 s.
            randomTime = Random.Range (minTimeToExplosion, maxTimeToExplosion);
            audioHandle = new CAudioHandle(gameObject);
        }
        
        /// <summary>
        /// Only the first call starts the explosion coroutine; any later call does nothing.
        /// </summary>
        protected override void DisableAndPoolObject(bool pDestroyedByPlayer = true)
	    {		
            if (!explode) 
            {
                explode = true;
                StartCoroutine (Explode ());
            }
	    }
        
        private void PlayExplosionEffects()
        {
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnvironmentSound3D(EGameEnvironmentSounds.Explosion, audioHandle);

            explosionSmokeParticles.Play ();
            explosionShockwaveParticles.Play();
            explosionSparksParticles.Play ();

            StartCoroutine (LightFlash ());
        }
        
        private IEnumerator Explode ()
        {
            // The achievement is incremented as soon as the fuse starts, before the delay.
            CSingleton<CZombieKiller>.Instance.googlePlayServices.IncrementAchievement("ACHIEVEMENT_ID_PLACEHOLDER", 1);
            yield return new WaitForSeconds (randomTime);

            // The collider is disabled before OverlapSphere runs, so the barrel's own collider is
            // not among the results.
            rigidBody.isKinematic = true;
            meshCollider.enabled = false;
            meshRenderer.enabled = false;

            // destroyedBarrelPrefab refers to an existing object that is activated here, not
            // instantiated.
            destroyedBarrelPrefab.gameObject.SetActive (true);

            PlayExplosionEffects ();
            var explosionPos = transform.position;
            // OverlapSphere returns every collider touching the sphere, so a collider's transform
            // can lie beyond explosionRadius and give a negative falloff below.
            Collider[] colliders = Physics.OverlapSphere (explosionPos, explosionRadius);

            // The first pass counts every collider that has a damage handler, so each handler
            // later receives the total count; with two enemies in range, both get 2.
            int tmpHitEnemiesNumber = 0;
            for (int i = 0; i < colliders.Length; i++)
            {
                CDamageHandlerFromHittable tmpHandler = colliders[i].GetComponent<CDamageHandlerFromHittable>();
                if (tmpHandler != null)
                {
                    tmpHitEnemiesNumber = tmpHitEnemiesNumber + 1;
                }
            }

            for (int i = 0; i<colliders.Length; i++)
            {                
                var hittableComponent = colliders[i].GetComponent<CDamageHandlerFromHittable>();
                var rigidbodyComponent = colliders[i].GetComponent<Rigidbody> ();
                var hittableObjectComponent = colliders[i].GetComponent<CHittableObject>();

                // Plain physics objects get force only, while objects with a damage handler are
                // pushed through that handler instead.
                if (rigidbodyComponent != null && hittableComponent == null)
                {
                    Vector3 heading = rigidbodyComponent.transform.position - explosionPos;
                    // The falloff is linear. At 4 m, with the default radius of 10 and force of
                    // 100, the force is (10 - 4) / 10 × 100 = 60, and it drops to 0 at the edge.
                    float tmpExplosionForce = ((explosionRadius - Mathf.Abs(heading.magnitude)) / explosionRadius) * explosionForce;

                    rigidbodyComponent.AddExplosionForce(tmpExplosionForce, explosionPos, explosionRadius);
                }

                if (hittableComponent != null)
                {
                    Vector3 heading = hittableComponent.transform.position - explosionPos;
                    float tmpForce = ((explosionRadius - Mathf.Abs(heading.magnitude)) / explosionRadius) * explosionForce;
                    // Damage uses the same falloff; with damageOfBarrel at 3 and a distance of 4 m
                    // it is 1.8, which the int cast below truncates to 1.
                    float tmpDamage = ((explosionRadius - Mathf.Abs(heading.magnitude)) / explosionRadius) * damageOfBarrel;

                    // Negative values from colliders reaching past the radius are clamped to zero.
                    if (tmpDamage <= 0) {
                        tmpDamage = 0;
                    }

                    if (tmpForce <= 0) {
                        tmpForce = 0;
                    }

                    // The direction passed in points from the enemy back toward the blast.
                    hittableComponent.ReceiveDamageFromHittableObject ((int)tmpDamage, tmpHitEnemiesNumber, -heading.normalized, tmpForce, true, true, true);
                }

                // This check is separate from the branches above. Any hittable object, including
                // another barrel, takes a hit with the same damage falloff, no direction and no
                // force.
                if (hittableObjectComponent != null)
                {
                    Vector3 heading = hittableObjectComponent.transform.position - explosionPos;
                    float tmpDamage = ((explosionRadius - Mathf.Abs(heading.magnitude)) / explosionRadius) * damageOfBarrel;

                    if (tmpDamage <= 0) {
                        tmpDamage = 0;
                    }

                    hittableObjectComponent.RecieveHit((int)tmpDamage,new Vector3(), 0);
                }               
            }

            yield return new WaitForSeconds (10);
        }

        private IEnumerator LightFlash ()
        {
            // The flash stays on for lightDuration, which is 0.2 s by default.
            lightFlash.GetComponent<Light> ().enabled = true;
            yield return new WaitForSeconds (lightDuration);
            lightFlash.GetComponent<Light> ().enabled = false;
        }
    }//class
}
