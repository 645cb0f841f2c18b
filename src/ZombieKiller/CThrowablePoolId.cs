/*
 * Marks a pooled prefab as a throwable: the serialized EThrowable value becomes its integer pool
 * key, and lookups go to the Throwables controller of the CZombieKiller pool manager.
 */
using System;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CThrowablePoolId : CPoolIdBase
    {
        [SerializeField]
        private EThrowable poolId;

        public override int GetId()
        {
            return (int)poolId;
        }

        public override CPoolControllerBase GetPoolController()
        {
            return CSingleton<CZombieKiller>.Instance.poolManager.Throwables;
        }

        public override Type GetEnumType()
        {
            return typeof(EThrowable);
        }
    }
}
