/*
 * Marks a pooled prefab as a blood effect: the serialized EBlood value becomes its integer pool
 * key, and lookups go to the Blood controller of the CZombieKiller pool manager.
 */
using System;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CBloodPoolId : CPoolIdBase
    {
        [SerializeField]
        private EBlood poolId;

        public override int GetId()
        {
            return (int)poolId;
        }

        public override CPoolControllerBase GetPoolController()
        {
            return CSingleton<CZombieKiller>.Instance.poolManager.Blood;
        }

        public override Type GetEnumType()
        {
            return typeof(EBlood);
        }
    }
}
