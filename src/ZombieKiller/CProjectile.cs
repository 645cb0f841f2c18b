/*
 * Pooled projectile that reads its EProjectile type from CProjectilePoolId at pool init. On return
 * it stops any Rigidbody and resets rotation to identity, so a reused object doesn't keep the
 * velocity or orientation of its last use.
 */
namespace ZombieKiller
{
    using SolvoTix;
    using UnityEngine;

    public class CProjectile : MonoBehaviour, IPoolable
    {
        EProjectile projectile;

        CProjectilePoolId cProjectilePoolId;

        public void OnPoolInit()
        {
            this.cProjectilePoolId = this.GetComponent< CProjectilePoolId >();
            this.projectile = ( EProjectile )this.cProjectilePoolId.GetId();
        }

        public void OnReturnToPool()
        {
            this.Reset();
        }

        public void OnGetFromPool()
        {
        }

        void Reset()
        {
            if( this.GetComponent< Rigidbody >() != null )
            {
                this.GetComponent< Rigidbody >().velocity = Vector3.zero;
            }

            this.transform.rotation = Quaternion.identity;
        }
    }
}
