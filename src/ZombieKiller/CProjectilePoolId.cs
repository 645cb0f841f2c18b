/*
 * Marks a pooled prefab as a projectile: the serialized EProjectile value becomes its integer pool
 * key, and lookups go to the Projectile controller of the CZombieKiller pool manager.
 */
using System;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CProjectilePoolId : CPoolIdBase
    {
        [SerializeField]
        private EProjectile poolId;
        
        public override int GetId()
        {
            return (int)poolId;
        }

        public override CPoolControllerBase GetPoolController()
        {
            return CSingleton<CZombieKiller>.Instance.poolManager.Projectile;
        }

        public override Type GetEnumType()
        {
            return typeof(EProjectile);
        }
    }
}
