/*
 * Builds and maintains one object pool per prefab id in the inherited poolDatabase dictionary,
 * keyed by the integer that each prefab's CPoolIdBase reports. InitComponents creates missing
 * pools and re-initialises oversized ones, then hands the requested ids to AddPooledComponents.
 * That method ages the tracked ids through CPoolComponent counters and destroys the pools of ids
 * that went unrequested for enough new games. The pools live under the inherited poolHolder
 * transform, which the return and lookup helpers walk.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
    [Serializable]
    public class CPoolController : CPoolControllerBase
    {
        private List<CPoolComponent> pooledComponents = new List<CPoolComponent>();

        /// <summary>
        /// An empty list means no filter, so every prefab gets a pool. The call also counts as a
        /// new game in which no tracked id was requested, so every tracked id ages.
        /// </summary>
        public override void Init()
        {
            InitComponents(new List<int>(), true);
        }

        public void InitComponents(List<int> pComponentsToPool, bool pIsNewGame = true)
        {
            for (int i = 0; i < prefabs.Length; i++)
            {
                CPoolIdBase poolIdBase = prefabs[i].GetComponent<CPoolIdBase>();
                // Only prefabs whose id appears in pComponentsToPool are handled, unless that list
                // is empty.
                if (pComponentsToPool.Count == 0 || pComponentsToPool.Contains(poolIdBase.GetId()))
                {
                    int size = 0;
                    int identificator = 0;
                    Type type = null;

                    if (poolIdBase)
                    {
                        size = poolIdBase.GetPoolSize();
                        identificator = poolIdBase.GetId();
                        type = poolIdBase.GetEnumType();

                        // An id of 0 counts as no id: such a prefab is logged and never gets a
                        // pool of its own.
                        if (identificator == 0)
                        {
                            Debug.LogError("Na prefabu " + prefabs[i].name + " je id 0!");
                        }
                    }
                    else
                    {
                        Debug.LogError("Prefab " + prefabs[i].name + " nemá komponentu nesoucí id poolu!");
                    }

                    // A new non-zero id gets a fresh CResourcesPool sized from the prefab. An id
                    // that already exists, and an id of 0, fall to the else branch.
                    if (identificator != 0 && !poolDatabase.ContainsKey(identificator))
                    {
                        poolDatabase.Add(identificator, new CResourcesPool(prefabs[i], size, poolHolder, type, identificator));
                    }
                    else
                    {
                        poolDatabase.TryGetValue(identificator, out var pool);
                        if (pool != null)
                        {
                            // A pool that has grown past three times its configured size is
                            // re-initialised. For example, with size 10, a pool holding 31 objects
                            // triggers ReInit and one holding 30 does not.
                            if (poolDatabase.ContainsKey(identificator) && pool.GetAllObjectsCount() > 3 * size)
                            {
                                pool.ReInit();
                            }
                        }
                        else
                        {
                            Debug.LogError(identificator + " not found in pool!");
                        }
                    }
                }
            }

            // Updates usage tracking for this call's ids. With pIsNewGame false, no counters
            // change and new ids are only added.
            AddPooledComponents(pComponentsToPool, pIsNewGame);
        }

        /// <summary>
        /// Walks two levels below poolHolder, first one child per pool and then that child's
        /// objects, and returns each object to its pool with false as the second argument.
        /// </summary>
        public void ReturnAllPooledComponents()
        {
            for (int i = 0; i < poolHolder.childCount; i++)
            {
                for (int j = 0; j < poolHolder.GetChild(i).childCount; j++)
                {
                    var cPoolIdBase = poolHolder.GetChild(i).GetChild(j).GetComponent<CPoolIdBase>();
                    Return(cPoolIdBase, false);
                }
            }
        }

        /// <summary>
        /// With a non-empty name, looks up a direct child of poolHolder by that name. A missing
        /// child is logged and the root holder is returned instead, just as it is for an empty
        /// name.
        /// </summary>
        public Transform GetPoolHolder(string pPoolId = "")
        {
            if (pPoolId != string.Empty)
            {
                var poolHolderWithId = poolHolder.Find(pPoolId);

                if (poolHolderWithId != null)
                {
                    return poolHolderWithId;
                }

                Debug.LogError("Komponenta " + pPoolId + " špatně napoolovaná " + GetType());
            }
            
            return poolHolder;
        }
        
        /// <summary>
        /// Tears down the pool for one id and then drops the id's usage tracking.
        /// </summary>
        private void DestroyPooledComponents(int pComponent)
        {
            while (IsInPool(pComponent))
            {
                // Fetches one object without activating it and destroys that object's parent, the
                // per-pool child under poolHolder, together with everything beneath it. The loop
                // repeats while IsInPool still reports the id.
                UnityEngine.Object.Destroy(this.Get<CPoolIdBase>(pComponent, false).transform.parent.gameObject);
                poolDatabase.Remove(pComponent);
            }
            // A new CPoolComponent works as the search key here because Equals compares id only.
            pooledComponents.Remove(new CPoolComponent(pComponent));
        }
        
        protected void AddPooledComponents(List<int> pComponentsToPool, bool pIsNewGame = true)
        {
            // Aging happens only for a new game, so on-demand loads during a game do not count as
            // a game.
            if (pIsNewGame)
            {
                // Postupne postarnóvaní komponent pokud už uz něco co je pooleny pooleny bylo
                for (int i = 0; i < pooledComponents.Count; i++)
                {
                    var pooledComponent = pooledComponents[i];

                    // An id requested this game resets its counter. Any other id ages by one, and
                    // its pool is destroyed once the counter reaches its durability.
                    if (pooledComponent.RecordNewGame(pComponentsToPool.Contains(pooledComponent.id)))
                    {
                        DestroyPooledComponents(pooledComponent.id);
                        // DestroyPooledComponents removes the entry from pooledComponents, so the
                        // index steps back to visit the element that shifted into this slot.
                        i--;
                    }
                }
            }


            // Pridání nově pooleny komponent
            foreach (var id in pComponentsToPool)
            {
                // Duplicates are found by id, so an id that is already tracked keeps its existing
                // entry and counter. Only unseen ids are added, with the durability set on the
                // pool manager.
                var newPooledComponent = new CPoolComponent(id, CSingleton<CZombieKiller>.Instance.poolManager.pooledComponentDurability);
                if (!pooledComponents.Contains(newPooledComponent))
                {
                    pooledComponents.Add(newPooledComponent);
                }
            }
        }
    }
}
