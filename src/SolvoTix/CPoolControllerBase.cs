/*
 * Serializable controller that keeps one CResourcesPool per prefab, keyed by the prefab's pool id.
 * The first Init builds the pools from a prefab list, and later Init calls resize the existing
 * pools through ReInit. Get and GetRandom take an object from a pool and then call OnGetFromPool
 * on its CPoolIdBase, so its IPoolable parts reset. Return sends an object back to the pool that
 * matches its id, and Reset returns every object of every pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SolvoTix
{
    [Serializable]
    public class CPoolControllerBase
    {
        [SerializeField, Tooltip("Prefaby k instancování")]
        protected CPoolIdBase[] prefabs;

        [SerializeField, Tooltip("Transform pod kterým jsou všechny pooly")]
        protected Transform poolHolder;

        private bool isInited;
        
        public static bool LogDestroys { get; set; }

        /// <summary>
        /// Keys are CPoolIdBase.GetId values and must be unique within one controller.
        /// </summary>
        protected Dictionary<int, CResourcesPool> poolDatabase = new Dictionary<int, CResourcesPool>(new IntDictionaryComparer());

        /// <summary>
        /// The parameterless form uses the serialized prefabs. Once inited, it reinitialises the
        /// existing pools instead of building new ones.
        /// </summary>
        public virtual void Init()
        {
            if (!isInited)
            {
                Init(prefabs);
            }
            else
            {
                ReInit();
            }
        }

        public virtual void Init(CPoolIdBase[] pPrefabs)
        {
            if (isInited)
            {
                ReInit();
                return;
            }

            // Prefabs with no pool component or with id 0 are logged and skipped. Every other
            // prefab gets a pool of its GetPoolSize instances, under a holder named by its enum
            // type when one is given.
            for (int i = 0; i < pPrefabs.Length; i++)
            {
                CPoolIdBase poolId = pPrefabs[i].GetComponent<CPoolIdBase>();
                if (poolId)
                {
                    int initSize = poolId.GetPoolSize();

                    int objectId = poolId.GetId();
                
                    if (objectId != 0)
                    {
                        // The duplicate is logged before Add, which throws for an existing key.
                        // The loop then stops and isInited is not set.
                        if(poolDatabase.ContainsKey(objectId))
                            Debug.LogError($"Duplicitní klíč v poolu {poolHolder.name} - {objectId}");
                        
                        poolDatabase.Add(objectId, new CResourcesPool(pPrefabs[i], initSize, poolHolder, poolId.GetEnumType(), objectId));
                    }
                    else
                    {
                        Debug.LogError("Na prefabu " + pPrefabs[i].name + " je id 0!");
                    }
                }
                else
                {
                    Debug.LogError("Prefab " + pPrefabs[i].name + " nemá komponentu nesoucí id poolu!");
                }
            }
            isInited = true;
        }

        public void Reset()
        {
            foreach (var pool in poolDatabase)
            {
                pool.Value.Reset();
            }
        }

        public void ReInit()
        {
            foreach (var pool in poolDatabase)
            {
                pool.Value.ReInit();
            }
        }

        /// <summary>
        /// If the object has no CPoolIdBase, the other overload receives null and only logs.
        /// </summary>
        public void Return(GameObject pChild, bool pReturnToPoolHolderParent = false)
        {
            CPoolIdBase poolId = pChild.GetComponent<CPoolIdBase>();

            Return(poolId, pReturnToPoolHolderParent);
        }

        /// <summary>
        /// Unknown ids and missing components are only logged; the object is neither returned nor
        /// destroyed.
        /// </summary>
        public void Return(CPoolIdBase pPoolId, bool pReturnToPoolHolderParent = false)
        {
            if (pPoolId)
            {
                if (poolDatabase.TryGetValue(pPoolId.GetId(),out CResourcesPool resourcesPool))
                {
                    resourcesPool.Return(pPoolId, pReturnToPoolHolderParent);
                }
                else
                {
                    Debug.Log("Objekt není napoolovaný");
                }
            }
            else
            {
                Debug.Log("Objekt který ničím nemá komponentu poolu");
            }
        }
        
        /// <summary>
        /// Picks a pool uniformly. The int form of Random.Range excludes its upper bound, so with 3
        /// pools the index is 0, 1 or 2. If there are no pools, ElementAt throws.
        /// </summary>
        public T GetRandom<T>(bool pSetActive = true) where T : Component
        {
            CResourcesPool resourcesPool = poolDatabase.ElementAt(UnityEngine.Random.Range(0, poolDatabase.Count)).Value;

            T t = resourcesPool.Get<T>(pSetActive);

            t.GetComponent<CPoolIdBase>().OnGetFromPool();
            
            return t;
        }

        public bool IsInPool(int pIdentificator)
        {
            return poolDatabase.ContainsKey(pIdentificator);
        }
        
        /// <summary>
        /// The OnGetFromPool callback runs only when a live T component was found; Unity's bool
        /// check also filters destroyed objects. An unknown id logs and returns null.
        /// </summary>
        public T Get<T>(int pIdentificator, bool pSetActive = true) where T : class
        {
            if (poolDatabase.TryGetValue(pIdentificator, out CResourcesPool resourcesPool))
            {
                T t = resourcesPool.Get<T>(pSetActive);

                if (t is Component component && component)
                {
                    component.GetComponent<CPoolIdBase>().OnGetFromPool();
                }

                return t;
            }

            Debug.LogError("Identifikátor '" + pIdentificator + "' ve seznamu poolů pro " + poolHolder.name + " neexisuje, nebo je ve prázdný!");
            return null;
        }
        
        /// <summary>
        /// Non-generic variant that returns the GameObject itself and always calls OnGetFromPool on
        /// it.
        /// </summary>
        public GameObject Get(int pIdentificator, bool pSetActive = true)
        {
            if (poolDatabase.TryGetValue(pIdentificator, out CResourcesPool resourcesPool))
            {
                GameObject t = resourcesPool.Get(pSetActive);

                t.GetComponent<CPoolIdBase>().OnGetFromPool();
                return t;
            }

            Debug.LogError("Identifikátor '" + pIdentificator + "' ve seznamu poolů neexisuje, nebo je ve prázdný!");
            return null;
        }

        /// <summary>
        /// Returns the prefab the pool was built from, without instantiating anything or taking an
        /// object from the pool.
        /// </summary>
        public GameObject GetPrefab(int pIdentificator)
        {
            if (poolDatabase.TryGetValue(pIdentificator, out CResourcesPool resourcesPool))
            {
                GameObject t = resourcesPool.Prefab.gameObject;
                return t;
            }

            Debug.LogError("Prefab '" + pIdentificator + "' není v poolu!");
            return null;
        }
    }
}
