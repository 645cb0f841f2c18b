/*
 * Thrown grenade that arms on its first collision, explodes after a configurable delay and applies
 * distance-scaled force and damage to everything inside a sphere. InitializeGrenade sets damage,
 * delay and forces. OnCollisionEnter starts the delay through the inherited Timer. Explode hides
 * the body, plays the effects, hits the targets and hands the object back to the Throwables pool
 * after five seconds. On return the pool calls OnReturnToPool, which runs the overridden Reset to
 * restore physics, collider and renderer.
 */
namespace ZombieKiller
{
    using SolvoTix;
    using System.Collections;
    using UnityEngine;

    public class CGrenade : CThrowables
    {
        bool explode;
        bool detectedCollision;

        [Header( "Light" )]
        [Space( 7f )]
        [SerializeField, Tooltip( "Refference to light." )]
        Light lightFlash;

        MeshRenderer meshRenderer;
        MeshCollider meshCollider;
        Rigidbody rigidBody;

        [SerializeField, Tooltip( "Refference to explosion smoke particle system." )]
        ParticleSystem explosionSmokeParticles;

        [SerializeField, Tooltip( "Refference to explosion sparks particle system." )]
        ParticleSystem explosionSparksParticles;

        [SerializeField, Tooltip( "Refference to explosion particle system." )]
        ParticleSystem explosionParticles;

        [SerializeField, Tooltip( "Refference to explosion shockwave particle system." )]
        ParticleSystem explosionShockwaveParticles;

        CAudioHandle audioHandle;

        bool initialized = false;
        float lightDuration = 0.05f;

        // For init
        int damageOfGrenade = 1;
        /// <summary>
        /// Delay in seconds between first contact and Explode; it has no default, so it stays zero
        /// until InitializeGrenade sets it.
        /// </summary>
        float timeToExplosionAfterFirstContact;
        float explosionRadius = 12.0f;
        float explosionForceEnemy = 300.0f;
        float explosionForceItems = 300.0f;
        bool playerIsLocal = true;
        bool canDamage = true;

        void Awake()
        {
            CAssert.IsAssigned( this.lightFlash );
            CAssert.IsAssigned( this.explosionParticles );
            CAssert.IsAssigned( this.explosionSmokeParticles );
            CAssert.IsAssigned( this.explosionSparksParticles );
            CAssert.IsAssigned( this.explosionShockwaveParticles );

            this.meshRenderer = this.GetComponent< MeshRenderer >();
            this.meshCollider = this.GetComponent< MeshCollider >();
            this.rigidBody = this.GetComponent< Rigidbody >();

            CAssert.IsAssigned( this.meshRenderer );
            CAssert.IsAssigned( this.meshCollider );
            CAssert.IsAssigned( this.rigidBody );

            this.audioHandle = new CAudioHandle( this.gameObject );
        }

        /// <summary>
        /// Reset leaves these values untouched, so a grenade taken from the pool again keeps the
        /// previous settings until this is called again.
        /// </summary>
        public void InitializeGrenade( int pDamage, float pTimeToExplode, float pForceOnEnemy, float pForceOnItems, bool pCanDamage = true,
        bool pPlayerIsLocal = true )
        {
            this.playerIsLocal = pPlayerIsLocal;

            this.canDamage = pCanDamage;

            this.damageOfGrenade = pDamage;

            this.timeToExplosionAfterFirstContact = pTimeToExplode;
            this.explosionForceEnemy = pForceOnEnemy;
            this.explosionForceItems = pForceOnItems;

            this.initialized = true;
        }

        void OnCollisionEnter( Collision collision )
        {
            // Only the first contact counts; later bounces during the delay don't restart the
            // timer until Reset clears the flag.
            if( !this.detectedCollision )
            {
                this.detectedCollision = true;
                this.Timer( this.Explode, this.timeToExplosionAfterFirstContact, true );
            }
        }

        void Explode()
        {
            this.explode = true;
            // Freezing the body and disabling the mesh and collider leave the object in place but
            // invisible while its effects and light coroutine run.
            this.rigidBody.isKinematic = true;
            this.meshCollider.enabled = false;
            this.meshRenderer.enabled = false;

            this.PlayExplosionEffects();

            var explosionPos = this.transform.position;
            // OverlapSphere returns colliders, not objects, so an enemy with several colliders is
            // counted and damaged once per collider.
            Collider[] colliders = Physics.OverlapSphere( explosionPos, this.explosionRadius );

            // The first pass counts colliders that carry a damage handler; that total is passed to
            // each of them as the number of targets hit.
            var datTargets = 0;
            for( var i = 0; i < colliders.Length; i++ )
            {
                var health = colliders[ i ].GetComponent< CDamageHandlerFromHittable >();

                if( health != null )
                {
                    datTargets++;
                }
            }

            for( var i = 0; i < colliders.Length; i++ )
            {
                CDamageHandlerFromHittable enemyHealth = colliders[ i ].GetComponent< CDamageHandlerFromHittable >();
                Rigidbody hitRb = colliders[ i ].GetComponent< Rigidbody >();
                CHittableObject hitObject = colliders[ i ].GetComponent< CHittableObject >();

                // Loose rigidbodies without a damage handler are only pushed. The force falls
                // linearly from the full explosionForceItems at the centre to zero at the radius:
                // at 6 of 12 units with force 300, 6/12*300 = 150.
                if( hitRb != null && enemyHealth == null )
                {
                    Vector3 grenadeToHitRb = hitRb.transform.position - explosionPos;
                    float forceInPercents =
                        ( this.explosionRadius - Mathf.Abs( grenadeToHitRb.magnitude ) ) / this.explosionRadius * this.explosionForceItems;

                    hitRb.AddExplosionForce( forceInPercents, explosionPos, this.explosionRadius );
                }

                if( enemyHealth != null )
                {
                    Vector3 grenadeToHit = enemyHealth.transform.position - explosionPos;
                    float forceInPercents = ( this.explosionRadius - Mathf.Abs( grenadeToHit.magnitude ) ) / this.explosionRadius * this.explosionForceEnemy;
                    // Damage uses the same falloff and is truncated by the int cast below: damage
                    // 40 at 3 units gives 9/12*40 = 30.
                    float thatDamage = ( this.explosionRadius - Mathf.Abs( grenadeToHit.magnitude ) ) / this.explosionRadius * this.damageOfGrenade;

                    // A collider can overlap the sphere while its transform lies beyond the
                    // radius, which makes the falloff negative; these clamps hold damage and force
                    // at zero in that case.
                    if( thatDamage <= 0 )
                    {
                        thatDamage = 0;
                    }

                    if( forceInPercents <= 0 )
                    {
                        forceInPercents = 0;
                    }

                    enemyHealth.ReceiveDamageFromHittableObject( ( int )thatDamage, datTargets, -grenadeToHit.normalized, forceInPercents, true, this.canDamage, this.playerIsLocal );
                }

                // A collider can carry both components, and then it gets the damage handler call
                // and this plain hit as well.
                if( hitObject != null )
                {
                    Vector3 grenadeToHit = hitObject.transform.position - explosionPos;
                    float thatDamage = ( this.explosionRadius - Mathf.Abs( grenadeToHit.magnitude ) ) / this.explosionRadius * this.damageOfGrenade;

                    if( thatDamage <= 0 )
                    {
                        thatDamage = 0;
                    }

                    hitObject.RecieveHit( ( int )thatDamage, default( Vector3 ), 0f );
                }
            }

            // The five-second delay gives the particles and the light time to play before the pool
            // takes the object back.
            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime( CSingleton<CZombieKiller>.Instance.poolManager.Throwables,
                this.gameObject, 5.0f );
        }

        void PlayExplosionEffects()
        {
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnvironmentSound3D( EGameEnvironmentSounds.Explosion, this.audioHandle );

            this.explosionSmokeParticles.Play();
            this.explosionSparksParticles.Play();
            this.explosionShockwaveParticles.Play();
            this.explosionParticles.Play();
            this.StartCoroutine( this.LightFlash() );
        }

        IEnumerator LightFlash()
        {
            this.lightFlash.GetComponent< Light >().enabled = true;

            yield return new WaitForSeconds( this.lightDuration );

            this.lightFlash.GetComponent< Light >().enabled = false;
        }

        /// <summary>
        /// Runs from OnReturnToPool. The base clears velocity and rotation, then this re-enables
        /// the physics, collider and renderer that Explode turned off and clears the collision flag
        /// so the next throw can arm again.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();

            this.initialized = false;
            this.detectedCollision = false;
            this.explode = false;
            this.rigidBody.isKinematic = false;
            this.meshCollider.enabled = true;
            this.meshRenderer.enabled = true;
        }
    }
}
