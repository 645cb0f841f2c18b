/*
 * Pooled casing or shell that reads its ECasingShell type from the CCasingsShellsId on the same
 * object when the pool initialises it. On return to the pool it stops any Rigidbody and sets
 * rotation back to identity, so the next use starts at rest.
 */
namespace ZombieKiller
{
    using SolvoTix;
    using UnityEngine;

    public class CCasingShell : MonoBehaviour, IPoolable
    {
        ECasingShell casingShell;

        CCasingsShellsId casingsShellsId;

        public void OnPoolInit()
        {
            this.casingsShellsId = this.GetComponent< CCasingsShellsId >();
            this.casingShell = ( ECasingShell )this.casingsShellsId.GetId();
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
