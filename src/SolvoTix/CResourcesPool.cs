/*
 * One pool of instances of a single prefab, kept under a holder GameObject. freeObjects is a
 * first-in, first-out queue of idle instances, and freeObjectsSet mirrors it so Return can find
 * duplicates quickly. allObjects holds every live instance the pool owns. Get takes from the front
 * of the queue and grows the pool when it is empty; Return deactivates an object and appends it.
 * Reset returns everything, and ReInit also trims or grows the pool toward the prefab's current
 * pool size.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolvoTix
{
    public class CResourcesPool
    {
        private Transform parentSingleton;
    
        private int objectId;
        private List<CPoolIdBase> freeObjects;
        private HashSet<CPoolIdBase> freeObjectsSet;
        private List<CPoolIdBase> allObjects;
    
        public CPoolIdBase Prefab { get; private set; }
        public int InitialCacheSize { get; private set; }
        public Transform ParentObject { get; private set; }
    
        #region Creation & Destruction
        public CResourcesPool(CPoolIdBase pPrefab, int pInitialCacheSize, Transform pParentSingleton, Type pType, int pPoolId)
        {
            freeObjects = new List<CPoolIdBase>();
            freeObjectsSet = new HashSet<CPoolIdBase>();
            allObjects = new List<CPoolIdBase>();

            InitialCacheSize = pInitialCacheSize;
            Prefab = pPrefab;
            this.parentSingleton = pParentSingleton;
            // Enum.ToObject turns the id into the enum value, so the holder is named after the
            // enum member. An id with no matching member prints as the number.
            CreateParentObject(pType != null ? Enum.ToObject(pType, pPoolId).ToString() : pPoolId.ToString());
            // A size of 0 or less creates nothing up front, and the first Get then creates a
            // single instance.
            if (InitialCacheSize > 0)
            {
                CreateResources(InitialCacheSize);
            }
        }
        
        private void CreateParentObject(string pName)
        {
            var parent = new GameObject {name = pName};
            parent.transform.SetParent(parentSingleton);
            ParentObject = parent.transform;
        }

        ~CResourcesPool()
        {
            Prefab = null;
            if (freeObjects != null)
            {
                freeObjects.Clear();
                freeObjects = null;
            }

            if (freeObjectsSet != null)
            {
                freeObjectsSet.Clear();
                freeObjectsSet = null;
            }

            if (allObjects != null)
            {
                allObjects.Clear();
                allObjects = null;
            }
        }

        /// <summary>
        /// Destroying the holder also destroys every instance parented under it. After this call
        /// allObjects is null, so the pool must not be used again.
        /// </summary>
        public void CleanupInstance()
        {
            Prefab = null;
            freeObjects.Clear();
            freeObjectsSet.Clear();
            allObjects.Clear();
            allObjects = null;
        
            UnityEngine.Object.Destroy(ParentObject.gameObject);
        }
        #endregion

        #region Pool Manipulation

        public T Get<T>(bool pSetActive) where T : class
        {
            // An empty queue grows by InitialCacheSize, with a minimum of one. For example, 5 new
            // instances are made when the size is 5, and 1 when it is 0.
            if (freeObjects.Count == 0)
            {
                CreateResources(Mathf.Max(1, InitialCacheSize));
            }
        
            if (freeObjects.Count > 0)
            {
                CPoolIdBase poolableObject = GetFreeFreeObject();

                // Destroyed instances compare equal to null in Unity, so null entries are skipped,
                // and the queue is refilled if it runs dry.
                while (poolableObject == null)
                {
                    if (freeObjects.Count > 0)
                    {
                        poolableObject = GetFreeFreeObject();
                        Debug.LogErrorFormat("V poolu je null hodnota pro objekt {0} - je to relativně ok, pokud jich není moc posobě, ale jepší by bylo to asi pořešit", Prefab.name);
                    }
                    else
                    {
                        CreateResources(Mathf.Max(1, InitialCacheSize));
                        poolableObject = GetFreeFreeObject();
                    }
                }
                if (pSetActive)
                {
                    CUtils.SetActive(poolableObject.gameObject, true);
                }

                T t = poolableObject.GetComponent<T>();

                // A missing T is only logged; the object still counts as taken, and null is
                // returned.
                if (t == null)
                {
                    Debug.LogError(string.Format("Požadovaný obejkt {0} nemá komponentu {1}", poolableObject.name, typeof(T)));
                }
            
                poolableObject.SetIsActive(true);

                return t;
            }
            return null;
        }

        private CPoolIdBase GetFreeFreeObject()
        {
            // Taking from index 0 shifts the rest of the list, so each take costs time that grows
            // with the number of free objects.
            CPoolIdBase poolableObject = freeObjects[0];
            freeObjects.RemoveAt(0);
            freeObjectsSet.Remove(poolableObject);

            return poolableObject;
        }

        private void AddFreeObject(CPoolIdBase pId)
        {
            freeObjects.Add(pId);
            freeObjectsSet.Add(pId);
        }

        /// <summary>
        /// Get&lt;T&gt; for the pool id, returning the GameObject itself.
        /// </summary>
        public GameObject Get(bool pSetActive)
        {
            CPoolIdBase poolableObject = Get<CPoolIdBase>(pSetActive);
            return poolableObject != null ? poolableObject.gameObject : null;
        }

        public void Return(CPoolIdBase pObject, bool pReturnToPoolHolderParent)
        {
            if (pObject == null)
            {
                Debug.LogWarning("You are trying return null object to " + ParentObject.name);
                return;
            }

            // Objects that are already free are ignored, so returning an object twice never queues
            // it twice.
            if (freeObjectsSet.Contains(pObject))
            {
                return;
            }
        
            // Return callbacks run while the object is still active, before it is deactivated.
            pObject.OnReturnToPool();
            AddFreeObject(pObject);

            CUtils.SetActive(pObject.gameObject, false);
            pObject.SetIsActive(false);

            // The object is moved back under the holder only on request, and SetParent is skipped
            // if it is already there.
            if (pReturnToPoolHolderParent)
            {
                Transform objectTransform = pObject.transform;
                if (objectTransform.parent != ParentObject)
                {
                    objectTransform.SetParent(ParentObject);
                }
            }
        }

        private void CreateResources(int pNumberOfItems)
        {
            if (Prefab == null)
            {
                Debug.LogWarning("Can't initialize Object poool because prefab is null");
                return;
            }

            // Each instance is created under the holder and deactivated, then Init runs its
            // OnPoolInit callbacks once before it is queued.
            for (int i = pNumberOfItems; i > 0; i--)
            {
                CPoolIdBase item = UnityEngine.Object.Instantiate(Prefab, ParentObject);
            
                CUtils.SetActive(item.gameObject, false);

                CPoolIdBase poolableComponent = item.GetComponent<CPoolIdBase>();
                poolableComponent.Init();
                AddFreeObject(item);
                allObjects.Add(poolableComponent);
            }
        }

        /// <summary>
        /// Goes over every owned instance. Ones that are already free are skipped inside Return.
        /// </summary>
        public void Reset()
        {
            int count = allObjects.Count;
            for (int i = 0; i < count; i++)
            {
                Return(allObjects[i], true);
            }
        }

        public void ReInit()
        {
            // Pools whose prefab is not flagged CanReinit keep their current size.
            if (!Prefab.CanReinit)
            {
                return;
            }
            Reset();

            // Reset has just made every instance free. Example: with 8 instances and a pool size
            // of 5, countdif is 3, so the three oldest are removed from both free collections and
            // destroyed. With a pool size of 10, countdif is -2, so two instances are created.
            int countdif = allObjects.Count - Prefab.GetPoolSize();

            if (countdif > 0)
            {
                for (int i = 0; i < countdif; i++)
                {
                    freeObjects.Remove(allObjects[0]);
                    freeObjectsSet.Remove(allObjects[0]);
                    UnityEngine.Object.Destroy(allObjects[0].gameObject);
                    allObjects.RemoveAt(0);
                }
            }
            else if (countdif < 0)
            {
                CreateResources(Mathf.Abs(countdif));
            }
        }

        public int GetAllObjectsCount()
        {
            return allObjects.Count;
        }
        #endregion
    }
}
