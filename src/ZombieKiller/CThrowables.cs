/*
 * Base for pooled throwables: pool init reads the EThrowable type from CThrowablePoolId, and
 * return to the pool calls the virtual Reset, which stops any Rigidbody and zeroes rotation.
 * Subclasses such as CGrenade override Reset and must call the base to keep that cleanup.
 */
namespace ZombieKiller
{
    using SolvoTix;
    using UnityEngine;

    public class CThrowables : CExtendedMonoBehaviour, IPoolable
    {
        EThrowable throwable;

        CThrowablePoolId throwablePoolId;

        public void OnPoolInit()
        {
            this.throwablePoolId = this.GetComponent< CThrowablePoolId >();
            this.throwable = ( EThrowable )this.throwablePoolId.GetId();
        }

        public void OnReturnToPool()
        {
            this.Reset();
        }

        public void OnGetFromPool()
        {
        }

        protected virtual void Reset()
        {
            if( this.GetComponent< Rigidbody >() != null )
            {
                this.GetComponent< Rigidbody >().velocity = Vector3.zero;
            }

            this.transform.rotation = Quaternion.identity;
        }
    }
}
