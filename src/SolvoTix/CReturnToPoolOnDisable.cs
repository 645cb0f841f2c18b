/*
 * Sends its object back to its pool whenever it is disabled, once the pool id component is
 * initialised, and can move it back under the pool holder.
 */
using UnityEngine;

namespace SolvoTix
{
    public class CReturnToPoolOnDisable : CExtendedMonoBehaviour
    {
        [SerializeField]
        bool returnToParent;
        CPoolIdBase poolId;

        void Awake()
        {
            poolId = GetComponent<CPoolIdBase>();
        }

        void OnDisable()
        {
            if (poolId.IsInited)
            {
                poolId.ReturnToPool(returnToParent);
            }
        }
    }
}
