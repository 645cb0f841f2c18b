/*
 * Owns one pool controller per category of pooled object and exposes each through a read-only
 * property, which the pool id components use to find their pool. Init must run first. It
 * initialises every controller, pools enemies only for the current level's wave types, then
 * creates the delayed-return list and starts the coroutine that drains it.
 * ReturnAllPooledComponents stops that coroutine and resets every controller, so Init has to run
 * again before delayed returns work.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SolvoTix;
using ZombieKiller;

namespace ZombieKiller
{
    public class CPoolManager : MonoBehaviour
    {
        [SerializeField]
        private CPoolController blood = new CPoolController();

        [SerializeField]
        private CPoolController impact = new CPoolController();

        [SerializeField]
        private CPoolController projectiles = new CPoolController();

        [SerializeField]
        private CPoolController casingShells = new CPoolController();

        [SerializeField]
        private CPoolControllerEnemies enemies = new CPoolControllerEnemies();

        [SerializeField]
        private CPoolController interactiveObjects = new CPoolController();

    	[SerializeField]
    	private CPoolController throwables = new CPoolController();

    	[SerializeField]
    	private CPoolController extraMapObjects = new CPoolController();

        /// <summary>
        /// Number of new games in a row that an id may go unrequested before its pool is destroyed;
        /// copied into each newly tracked CPoolComponent.
        /// </summary>
        [SerializeField]
        public int pooledComponentDurability = 2;

        /// <summary>
        /// Tick of the delayed-return coroutine in seconds; each tick subtracts this value from
        /// every pending item's remaining time.
        /// </summary>
        private readonly float C_CHECK_RETURN_TO_POOL_INTERVAL = 0.2f;

        private Coroutine cachedReturnToPoolCoroutine;
        private List<CPooledItemWithTime> toPoolReturnableItems;

        /// <summary>
        /// One pending delayed return: the controller to return the object to, the pooled object
        /// itself, and its remaining time in seconds, which the coroutine counts down.
        /// </summary>
        private class CPooledItemWithTime
        {
            public readonly CPoolControllerBase poolCBase;
            public readonly GameObject obj;
            public float time;

            public CPooledItemWithTime(CPoolControllerBase pPoolCBase, GameObject pObject, float pTime)
            {
                poolCBase = pPoolCBase;
                obj = pObject;
                time = pTime;
            }
        }

        public CPoolController Blood
        {
            get
            {
                return blood;
            }
        }

        public CPoolController Impact
        {
            get
            {
                return impact;
            }
        }

        public CPoolController Projectile
        {
            get
            {
                return projectiles;
            }
        }

        public CPoolController CasingShells
        {
            get
            {
                return casingShells;
            }
        }

        public CPoolControllerEnemies Enemies
        {
            get
            {
                return enemies;
            }
        }

        public CPoolController InteractiveObjects
        {
            get
            {
                return interactiveObjects;
            }
        }

    	public CPoolController Throwables
    	{
    		get
    		{
    			return throwables;
    		}
    	}

        public CPoolController ExtraMapObjects 
        {
            get 
            {
                return extraMapObjects;
            }
        }

        public void Init()
        {
            Blood.Init();
            Impact.Init();
            Projectile.Init();
            CasingShells.Init();
            // Enemies are pooled only for the wave types of the level currently loaded, which the
            // enemy wave controller must already know.
            Enemies.InitEnemies(CSingleton<CGameController>.Instance.enemyWaveController.GetEnemyConfigForActualLevel().GetEnemyWaveTypes());
            InteractiveObjects.Init();
            Throwables.Init();
            ExtraMapObjects.Init();

            // The list is created here, so a ReturnToPoolInTime call made before Init would find
            // it null.
            toPoolReturnableItems = new List<CPooledItemWithTime>();

            cachedReturnToPoolCoroutine = StartCoroutine(ReturnToPoolCoroutine());
        }

        public void ReturnAllPooledComponents()
        {
            // Stops the delayed-return loop. Items still waiting are not returned, and they are
            // dropped when Init creates a new list.
            StopCoroutine(cachedReturnToPoolCoroutine);

            Blood.Reset();
            Impact.Reset();
            Projectile.Reset();
            CasingShells.Reset();
            Enemies.Reset();
            InteractiveObjects.Reset();
            Throwables.Reset();
            ExtraMapObjects.Reset();
        }

        /// <summary>
        /// Queues an object to be returned after about pTime seconds, rounded up to the coroutine's
        /// 0.2 s ticks. A time of 0.5 counts down to 0.3, then 0.1, then -0.1, and the object is
        /// returned on the fourth check, 0.6 to 0.8 s after queuing. A time of 0 or less returns
        /// the object on the next check.
        /// </summary>
        public void ReturnToPoolInTime(CPoolControllerBase pPoolCBase, GameObject pObjectFromPool, float pTime)
        {
            var newReturnableItem = new CPooledItemWithTime(pPoolCBase, pObjectFromPool, pTime);

            toPoolReturnableItems.Add(newReturnableItem);
        }

        private IEnumerator ReturnToPoolCoroutine()
        {
            while (true)
            {
                for (int i = 0; i < toPoolReturnableItems.Count; i++)
                {
                    var actualItem = toPoolReturnableItems[i];

                    if (actualItem.time > 0.0f)
                    {
                        actualItem.time -= C_CHECK_RETURN_TO_POOL_INTERVAL;
                    }
                    else
                    {
                        actualItem.poolCBase.Return(actualItem.obj);
                        toPoolReturnableItems.Remove(actualItem);
                        // Removing an item shifts later items down one slot, so the index steps
                        // back to visit the item now at i.
                        i--;
                    }
                }

                // WaitForSeconds uses scaled time, so a time scale of zero also pauses every
                // countdown.
                yield return new WaitForSeconds(C_CHECK_RETURN_TO_POOL_INTERVAL);
            }
        }
    }
}
