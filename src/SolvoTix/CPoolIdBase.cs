/*
 * Abstract component on every pooled object. It supplies the object's pool id and controller, and
 * passes pool lifecycle events on to every IPoolable in the object or its children. Init gathers
 * those IPoolables once, inactive children included. The pool calls Init right after instantiating
 * an object, and Start covers objects that were not created by a pool. Init must run before any
 * event is passed on, because poolables is set only there.
 */
using System;
using UnityEngine;

namespace SolvoTix
{
    public abstract class CPoolIdBase : CExtendedMonoBehaviour
    {
        [SerializeField, Tooltip("pokud na tenhle objekt bude fungovat reinit")]
        private bool canReinit;
        [SerializeField, Tooltip("počet instancí, které budou vytvořeny")]
        protected int poolSize = 1;

        private IPoolable[] poolables;
        public bool IsInited { get; private set;}
        public bool IsActive { get; private set; }
        public bool CanReinit => canReinit;
        public abstract int GetId();
        public abstract CPoolControllerBase GetPoolController();

        private void OnDestroy()
        {
            ValidateDestroy();
        }

        public virtual int GetPoolSize()
        {
            return poolSize;
        }

        void Start()
        {
            if (!IsInited)
            {
                Init();
            }
        }

        public void Init()
        {
            poolables = GetComponentsInChildren<IPoolable>(true);

            for (int i = 0; i < poolables.Length; i++)
            {
                poolables[i].OnPoolInit();
            }

            IsInited = true;
        }
        
        public void OnReturnToPool()
        {
            // Callbacks run in the order GetComponentsInChildren returned the IPoolables.
            for (int i = 0; i < poolables.Length; i++)
            {
                poolables[i].OnReturnToPool();
            }
        }

        public void OnGetFromPool()
        {
            for (int i = 0; i < poolables.Length; i++)
            {
                poolables[i].OnGetFromPool();
            }
        }

        /// <summary>
        /// Does nothing when the subclass returns no controller.
        /// </summary>
        public void ReturnToPool(bool pReturnToParent = false)
        {
            if (GetPoolController() != null)
            {
                GetPoolController().Return(this, pReturnToParent);
            }
        }

        public void SetIsActive(bool pState)
        {
            IsActive = pState;
        }

        public virtual Type GetEnumType()
        {
            return null;
        }
        
        /// <summary>
        /// Calls are compiled in only when UNITY_ASSERTIONS is defined. In other builds the destroy
        /// log disappears entirely.
        /// </summary>
        [System.Diagnostics.Conditional("UNITY_ASSERTIONS")]
        private void ValidateDestroy()
        {
            if (CPoolControllerBase.LogDestroys && !IsQuiting)
            {
                Debug.LogFormat("Destroying object {0}", gameObject.name);
            }
        }
    }
}
