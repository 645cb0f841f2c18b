/*
 * Marks a pooled prefab as an extra map object: the serialized EExtraMapObjectId value becomes its
 * integer pool key, and lookups go to the ExtraMapObjects controller of the CZombieKiller pool
 * manager.
 */
using System;
using SolvoTix;
using UnityEngine;
using ZombieKiller;

namespace ZombieKiller
{
    public class CExtraMapObjectId : CPoolIdBase
    {
        [SerializeField]
        private EExtraMapObjectId poolId;

        public override int GetId()
        {
            return (int)poolId;
        }

        public override CPoolControllerBase GetPoolController()
        {
            return CSingleton<CZombieKiller>.Instance.poolManager.ExtraMapObjects;
        }

        public override Type GetEnumType()
        {
            return typeof(EExtraMapObjectId);
        }
    }
}
