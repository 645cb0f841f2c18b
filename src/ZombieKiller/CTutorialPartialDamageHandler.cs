/*
 * Marks a body or head region of a tutorial target. When a tutorial shot hits its collider, it
 * plays a blood splash sound and spawns a pooled blood effect at the hit point, which goes back to
 * the pool after 1.2 seconds.
 */
namespace ZombieKiller
{
    using SolvoTix;
    using UnityEngine;

    public class CTutorialPartialDamageHandler : MonoBehaviour
    {
        /// <summary>
        /// Created in Start, so hits should only arrive after Start has run.
        /// </summary>
        CAudioHandle audioHandle;

        [SerializeField]
        ETutBodyPart tutBodyPart;

        void Start()
        {
            this.audioHandle = new CAudioHandle( this.gameObject );
        }

        public void HitPosition( Vector3 point )
        {
            this.DoHitEffects( point );
        }

        void DoHitEffects( Vector3 position )
        {
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAttackSound3D( EGameEnemyAttackSounds.BloodSplash, this.audioHandle );

            GameObject bloodGo;

            // Head regions take blood pool id 2, and every other region takes id 1.
            if( this.tutBodyPart == ETutBodyPart.Head )
            {
                bloodGo = CSingleton<CZombieKiller>.Instance.poolManager.Blood.Get< CBloodPoolId >( 2, true ).gameObject;
            }
            else
            {
                bloodGo = CSingleton<CZombieKiller>.Instance.poolManager.Blood.Get< CBloodPoolId >( 1, true ).gameObject;
            }

            bloodGo.transform.position = position;
            bloodGo.transform.rotation = Random.rotation;

            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime( CSingleton<CZombieKiller>.Instance.poolManager.Blood, bloodGo,
                1.2f );

            bloodGo.SetActive( true );
        }

        enum ETutBodyPart
        {
            Body,
            Head
        }
    }
}
