/*
 * Pooled impact effect that reads its EImpact type from the CImpactPoolId on the same object when
 * the pool initialises it, and resets its rotation to identity on return to the pool.
 */
namespace ZombieKiller
{
    using SolvoTix;
    using UnityEngine;

    public class CImpact : MonoBehaviour, IPoolable
    {
        EImpact impactsEnum;

        CImpactPoolId cImpactPoolId;

        public void OnPoolInit()
        {
            this.cImpactPoolId = this.GetComponent< CImpactPoolId >();
            this.impactsEnum = ( EImpact )this.cImpactPoolId.GetId();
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
            this.transform.rotation = Quaternion.identity;
        }
    }
}
