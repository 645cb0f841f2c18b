/*
 * Removes its object once destroyDelay seconds have passed since Init. Update checks the deadline
 * every frame. The object goes back to its pool if OnPoolInit found a CPoolIdBase, and is
 * destroyed otherwise. Each take from a pool calls Init, which restarts the timer.
 */
using UnityEngine;

namespace SolvoTix
{
    public class CDestroyAfterTime : CExtendedMonoBehaviour, IPoolable
    {
        [SerializeField] protected float destroyDelay = 3;
        protected float destroyTime;
        private CPoolIdBase poolId;

        private void Update()
        {
            // destroyTime starts at 0, so without an Init call the object is removed on the first
            // Update once Time.time is above 0.
            if (destroyTime < Time.time)
            {
                DestroyObject();
            }
        }

        public void Init()
        {
            destroyTime = Time.time + destroyDelay;
        }

        public virtual void OnPoolInit()
        {
            this.poolId = GetComponent<CPoolIdBase>();
        }

        protected virtual void DestroyObject()
        {
            if (poolId)
            {
                poolId.GetPoolController().Return(poolId);
            }
            else
            {
                Destroy(gObject);
            }
        }

        public void OnReturnToPool()
        {
        }

        public virtual void OnGetFromPool()
        {
            Init();
        }

        /// <summary>
        /// The new delay takes effect only at the next Init.
        /// </summary>
        public void SetDeatroyDelay(float pDelay)
        {
            destroyDelay = pDelay;
        }
    }
}
