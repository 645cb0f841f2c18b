/*
 * Enemy variant of the pool controller. Instead of using a serialized prefab array, it loads each
 * requested enemy prefab from Resources, using the path in that enemy type's config. It then
 * creates or re-initialises the enemy's pool by the same rules as InitComponents and records the
 * ids for aging. TryGet adds loading on demand for ids requested before they were pooled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZombieKiller;
using SolvoTix;

namespace ZombieKiller
{
    [Serializable]
    public class CPoolControllerEnemies : CPoolController
    {
        public void InitEnemies(List<int> pEnemiesToPool, bool pIsNewGame = true)
        {
            foreach (var enemyIdToLoad in pEnemiesToPool)
            {
                EEnemyType enemyType = (EEnemyType)enemyIdToLoad;
                // The int id is cast straight to EEnemyType, so pool ids and enemy enum values
                // must match. An id whose config has no prefab path is logged and skipped.
                string path = CSingleton<ZombieKiller.CZombieKiller>.Instance.GetEnemyConfig(enemyType).prefabPath;

                if (string.IsNullOrEmpty(path))
                {
                    Debug.LogError(enemyType + " doesn't have specified path to its prefab in its config!");
                    continue;
                }

                GameObject gameObject = Resources.Load(path) as GameObject;

                CPoolIdBase poolIdBase = gameObject.GetComponent<CPoolIdBase>();

                int size = 0;
                int identificator = 0;
                Type type = null;

                if (poolIdBase)
                {
                    size = poolIdBase.GetPoolSize();
                    identificator = poolIdBase.GetId();
                    type = poolIdBase.GetEnumType();

                    if (identificator == 0)
                    {
                        Debug.LogError("Na prefabu " + gameObject.name + " je id 0!");
                    }
                }
                else
                {
                    Debug.LogError("Prefab " + gameObject.name + " nemá komponentu nesoucí id poolu!");
                }

                if (identificator != 0 && !poolDatabase.ContainsKey(identificator))
                {
                    // Here the pool is built from the CPoolIdBase component, not from the
                    // GameObject as in CPoolController.InitComponents.
                    poolDatabase.Add(identificator, new CResourcesPool(poolIdBase, size, poolHolder, type, identificator));
                }
                else
                {
                    poolDatabase.TryGetValue(identificator, out var pool);
                    if (pool != null)
                    {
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


            // Tracking covers every requested id, including any skipped above for a missing path.
            AddPooledComponents(pEnemiesToPool, pIsNewGame);
        }

        /// <summary>
        /// Hides the base TryGet, so only calls made through a CPoolControllerEnemies reference get
        /// the loading on demand.
        /// </summary>
        public new T TryGet<T>(int pIdentificator, bool pSetActive = true) where T : Component
        {
            if (!IsInPool(pIdentificator))
            {
                Debug.LogError(pIdentificator + " chybí v Poolu! [Not error if spawn from CConfigDebug]");

                // Loads the missing enemy with pIsNewGame false, so no counters age, but the id is
                // still added to tracking.
                InitEnemies(new List<int>() { pIdentificator }, false);
            }

            // Reads from the pool manager's Enemies controller rather than from this instance; the
            // two are the same object when this instance is that controller.
            return CSingleton<CZombieKiller>.Instance.poolManager.Enemies.Get<T>(pIdentificator, pSetActive);
        }
    }
}
