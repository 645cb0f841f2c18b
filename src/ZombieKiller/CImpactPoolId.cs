/*
 * Marks a pooled prefab as an impact effect: the serialized EImpact value becomes its integer pool
 * key, and lookups go to the Impact controller of the CZombieKiller pool manager.
 */
using System;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CImpactPoolId : CPoolIdBase
    {
        [SerializeField]
        private EImpact poolId;

        public override int GetId()
        {
            return (int)poolId;
        }

        public override CPoolControllerBase GetPoolController()
        {
            return CSingleton<CZombieKiller>.Instance.poolManager.Impact;
        }

        public override Type GetEnumType()
        {
            return typeof(EImpact);
        }
    }
}
