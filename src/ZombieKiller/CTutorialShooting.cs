/*
 * Drives the tutorial gun. Each shot may eject a pooled casing, flashes the muzzle sprites and
 * particles, plays a fire sound and casts a ray from bulletSpawnpoint; the ray shows a pooled
 * bullet trail and reports hits to any CTutorialPartialDamageHandler. Shots come from FireOnce,
 * or, with TESTME enabled, automatically every 20 frames once Start has run. SplashBloodLeg
 * separately spawns blood at the right leg and plays an axe hit sound. Every spawned object is
 * handed back to its pool by a timed return.
 */
namespace ZombieKiller
{
    using SolvoTix;
    using System;
    using System.Collections;
    using UnityEngine;
    using Random = UnityEngine.Random;

    public class CTutorialShooting : CExtendedMonoBehaviour
    {
        [Header( "Muzzleflash Holders" )]
        [SerializeField]
        bool TESTME;

        [Header( "Muzzleflash Holders" )]
        [SerializeField]
        SpriteRenderer sideMuzzleRenderer;

        [SerializeField]
        SpriteRenderer topMuzzleRenderer;

        [SerializeField]
        SpriteRenderer frontMuzzleRenderer;

        [SerializeField]
        Sprite[] muzzleflashSideSprites;

        [Header( "Particle System" )]
        [SerializeField]
        ParticleSystem sparkParticles;

        [SerializeField]
        ParticleSystem smokeParticles;

        [Header( "Spawn point Bullet" )]
        [SerializeField]
        Transform bulletSpawnpoint;

        [Header( "Spawn point Casing/Shell" )]
        [SerializeField]
        Transform casingShellSpawnpoint;

        [SerializeField]
        ECasingShell casingShellType;

        [SerializeField]
        bool useCasingShell = false;

        [Header( "Audio" )]
        [SerializeField]
        EGameCasingsShellsSounds casingShellTypeSound;

        [SerializeField]
        EGameShootingSounds gameShootingSound;

        [SerializeField]
        bool useForceOnCasingShells = true;

        /// <summary>
        /// Bounds for the random ejection force; with the defaults each casing gets a force between
        /// 40 and 55.
        /// </summary>
        [SerializeField, Tooltip( "Povinne! Casing force - min" )]
        float casingForceMix = 40f;

        [SerializeField, Tooltip( "Povinne! Casing force - max" )]
        float casingForceMax = 55f;

        [SerializeField, Tooltip( "Povinne! force on casings default to right, if false than to behind" )]
        bool defaultDirection = true;

        [Space( 10 )]
        [SerializeField, Tooltip( "Povinne! Ejected casing shells have random rotation" )]
        bool casingShellsRandomRotation = true;

        [NonSerialized]
        CAudioHandle audioHandle;

        /// <summary>
        /// Set at the end of Start so the automatic test fire in Update can't run before the audio
        /// handle exists.
        /// </summary>
        bool updateCanFireTest = false;

        [SerializeField]
        CTutorialSpawnBlood rightLegBloodSplash;

        // Weapon properties
        float weaponRange = 20f;

        void Awake()
        {
        }

        void Update()
        {
            // Fires on every 20th frame; at 60 frames per second that is three shots a second.
            if( ( Time.frameCount % 20 ) == 0 && this.updateCanFireTest && this.TESTME )
            {
                this.Fire();
            }
        }

        void Start()
        {
            this.audioHandle = new CAudioHandle( this.gameObject );

            this.InitialCheck();

            this.SettingsLightCheck();

            this.updateCanFireTest = true;
        }

        void InitialCheck()
        {
            CAssert.IsAssigned( this.bulletSpawnpoint );

            if( this.useCasingShell )
            {
                CAssert.IsAssigned( this.casingShellSpawnpoint );
            }

            CAssert.IsAssigned( this.sideMuzzleRenderer );
            CAssert.IsAssigned( this.topMuzzleRenderer );
            CAssert.IsAssigned( this.frontMuzzleRenderer );
            // This only checks assignment; MuzzleFlash also needs the array to hold at least one
            // sprite.
            CAssert.IsAssigned( this.muzzleflashSideSprites );
            CAssert.IsAssigned( this.sparkParticles );
            CAssert.IsAssigned( this.smokeParticles );
        }

        public void SettingsLightCheck()
        {
        }

        public void FireOnce()
        {
            this.Fire();
        }

        /// <summary>
        /// Spawns one Headshot and two Body blood effects at the right leg marker; the axe sound
        /// plays only while this object itself is active.
        /// </summary>
        public void SplashBloodLeg()
        {
            this.rightLegBloodSplash.SpawnBlood( EBlood.Headshot );
            this.rightLegBloodSplash.SpawnBlood( EBlood.Body );
            this.rightLegBloodSplash.SpawnBlood( EBlood.Body );
            this.PlayHitAxeSound();
        }

        void PlayHitAxeSound()
        {
            if( this.gameObject.activeSelf )
            {
                CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound3D( EGameEnemyAdditionalSounds.TutorialAxeHit, this.audioHandle );
            }
        }

        void Fire()
        {
            if( this.useCasingShell )
            {
                this.EjectShell();
            }

            this.CreateMuzzle();

            this.EffectsOfFiring();

            this.ShootWithRaycast();
        }

        void EjectShell()
        {
            Transform casingShellSpawnpoint = this.casingShellSpawnpoint;

            // The casing type picks the pool id. The casing is positioned, rotated and given its
            // timed return before SetActive makes it visible.
            GameObject casingShellGo =
                CSingleton<CZombieKiller>.Instance.poolManager.CasingShells.Get< CCasingsShellsId >( ( int )this.casingShellType, true ).gameObject;

            casingShellGo.transform.position = casingShellSpawnpoint.position;

            if( this.casingShellsRandomRotation )
            {
                casingShellGo.transform.rotation = Random.rotation;
            }
            else
            {
                // Rotate is relative: a reused casing comes back from its pool Reset with identity
                // rotation, so it ends up turned -90 degrees about X.
                casingShellGo.transform.Rotate( new Vector3( -90f, 0, 0 ) );
            }

            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime( CSingleton<CZombieKiller>.Instance.poolManager.CasingShells,
                casingShellGo, 4f );

            casingShellGo.SetActive( true );

            Quaternion direction = Quaternion.identity;

            // A rotation whose forward axis is the ejection direction; direction * Vector3.forward
            // turns it back into a unit vector. By default this is right plus up, 45 degrees
            // upward to the gun's right. Otherwise it is 0.3 back and 1.5 up, a length of about
            // 1.53, so roughly 0.2 back and 0.98 up.
            if( this.defaultDirection )
            {
                direction = Quaternion.LookRotation( this.transform.right + this.transform.up );
            }
            else
            {
                direction = Quaternion.LookRotation( 0.3f * ( -this.transform.forward ) + 1.5f * this.transform.up );
            }

            if( this.useForceOnCasingShells )
            {
                // Unlike the pool Reset, this assumes the casing has a Rigidbody; the push uses
                // the default force mode, scaled by a random value between casingForceMix and
                // casingForceMax.
                casingShellGo.GetComponent< Rigidbody >().AddForce( direction * Vector3.forward * Random.Range( this.casingForceMix,
                        this.casingForceMax ) );
            }

            // The casing sound plays half a second after ejection, whether or not the casing has
            // landed.
            this.StartCoroutine( this.CasingShellSound() );
        }

        IEnumerator CasingShellSound()
        {
            yield return new WaitForSeconds( 0.5f );

            CSingleton<CZombieKiller>.Instance.soundManager.PlayWeaponCasingShellsSound3D( this.casingShellTypeSound, this.audioHandle );
        }

        void CreateMuzzle()
        {
            this.StartCoroutine( this.MuzzleFlash( this.sideMuzzleRenderer, this.topMuzzleRenderer, this.frontMuzzleRenderer, this.sparkParticles,
                this.smokeParticles ) );
        }

        /// <summary>
        /// Side and top get random sprites on each shot; integer Random.Range excludes the upper
        /// bound, so the index stays inside the array. The renderers show for 0.03 seconds, while
        /// the particle systems are started and left to finish on their own.
        /// </summary>
        IEnumerator MuzzleFlash( SpriteRenderer sideMuzzle, SpriteRenderer topMuzzle, SpriteRenderer frontMuzzle, ParticleSystem sparks,
        ParticleSystem smoke )
        {
            sideMuzzle.sprite = this.muzzleflashSideSprites[ Random.Range( 0, this.muzzleflashSideSprites.Length ) ];
            topMuzzle.sprite = this.muzzleflashSideSprites[ Random.Range( 0, this.muzzleflashSideSprites.Length ) ];
            sideMuzzle.enabled = true;
            topMuzzle.enabled = true;
            frontMuzzle.enabled = true;
            sparks.Play();
            smoke.Play();

            yield return new WaitForSeconds( 0.03f );

            sideMuzzle.enabled = false;
            topMuzzle.enabled = false;
            frontMuzzle.enabled = false;
        }

        void EnableLights( bool enable )
        {
        }

        void EffectsOfFiring()
        {
            // The third argument is a random value between 0.9 and 1.1, drawn per shot.
            CSingleton<CZombieKiller>.Instance.soundManager.PlayWeaponFireSound3D( this.gameShootingSound, this.audioHandle, Random.Range( 0.9f,
                    1.1f ) );
        }

        /// <summary>
        /// The ray reaches weaponRange, 20 units. The trail is taken from projectile pool id 1
        /// before the cast, so every shot shows one whether it hits or not.
        /// </summary>
        void ShootWithRaycast()
        {
            Vector3 origin = this.bulletSpawnpoint.position;
            Vector3 direction = this.bulletSpawnpoint.forward.normalized;

            RaycastHit hit;

            GameObject trailGo = CSingleton<CZombieKiller>.Instance.poolManager.Projectile.Get< CProjectilePoolId >( 1,
                    true ).gameObject;

            trailGo.transform.position = this.bulletSpawnpoint.position;

            if( Physics.Raycast( origin, direction, out hit, this.weaponRange ) )
            {
                CTutorialPartialDamageHandler hittableObject = hit.collider.GetComponent< CTutorialPartialDamageHandler >();

                if( hittableObject != null )
                {
                    // Only hits on a tutorial damage region get effects; any other hit still ends
                    // the trail at the hit point.
                    hittableObject.HitPosition( hit.point );
                }

                this.ShowRaycastedTrail( trailGo, hit );
            }
            else
            {
                this.ShowNonRaycastedTrail( trailGo, origin, direction );
            }
        }

        void ShowNonRaycastedTrail( GameObject trailGo, Vector3 rayOrigin, Vector3 rayDirection )
        {
            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime( CSingleton<CZombieKiller>.Instance.poolManager.Projectile, trailGo,
                0.3f );

            // A miss pushes the trail along the ray with force 1500, and the trail returns to the
            // pool after 0.3 seconds.
            trailGo.GetComponent< TrailRenderer >().time = 0.035f;

            trailGo.SetActive( true );

            trailGo.GetComponent< Rigidbody >().AddForce( rayDirection * 1500f );

            trailGo = null;
        }

        void ShowRaycastedTrail( GameObject trailGo, RaycastHit hit )
        {
            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime( CSingleton<CZombieKiller>.Instance.poolManager.Projectile, trailGo,
                0.3f );

            float dist = Vector3.Distance( trailGo.transform.position, hit.point );

            trailGo.GetComponent< TrailRenderer >().time = 0.035f;

            trailGo.SetActive( true );

            trailGo.GetComponent< Rigidbody >().AddForce( ( hit.point - trailGo.transform.position ).normalized * 1500f );

            // The estimated travel time grows linearly with distance, dist / 20 * 0.2 * 1.35 =
            // dist * 0.0135, so a hit 10 units away gives 0.135 seconds. Above 0.28 seconds the
            // stop is skipped, which keeps it before the 0.3-second pool return.
            float timeToDest = dist / this.weaponRange * 0.2f * 1.35f;

            if( timeToDest > 0.28f )
            {
                // just in case
                trailGo = null;

                return;
            }

            // When Timer runs this after timeToDest, the trail's velocity is zeroed so it stops
            // near the hit point instead of flying past it.
            this.Timer( () =>
            {
                if( trailGo != null && trailGo.GetComponent< Rigidbody >() != null )
                {
                    trailGo.GetComponent< Rigidbody >().velocity = Vector3.zero;

                    trailGo = null;
                }
            }, timeToDest, true );
        }
    }
}
