/*
 * Spawns a pooled blood effect of the requested EBlood type at this object's position with a
 * random rotation and hands it back to the Blood pool after five seconds. The splash sound plays
 * only while the object is active in the hierarchy, but the blood spawns either way.
 */
namespace ZombieKiller
{
    using SolvoTix;
    using UnityEngine;

    public class CTutorialSpawnBlood : MonoBehaviour
    {
        CAudioHandle audioHandle;

        void Start()
        {
            this.audioHandle = new CAudioHandle( this.gameObject );
        }

        public void SpawnBlood( EBlood bloodType )
        {
            this.SpawnBloodOfType( bloodType );
        }

        void SpawnBloodOfType( EBlood bloodType )
        {
            if( this.gameObject.activeInHierarchy )
            {
                CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAttackSound3D( EGameEnemyAttackSounds.BloodSplash, this.audioHandle );
            }

            // The EBlood value is cast straight to the pool id, so the enum values must match the
            // Blood pool's ids.
            GameObject bloodGo = CSingleton<CZombieKiller>.Instance.poolManager.Blood.Get< CBloodPoolId >( ( int )bloodType, true ).gameObject;

            bloodGo.transform.position = this.gameObject.transform.position;
            bloodGo.transform.rotation = Random.rotation;

            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime( CSingleton<CZombieKiller>.Instance.poolManager.Blood, bloodGo,
                5f );

            bloodGo.SetActive( true );
        }
    }
}
