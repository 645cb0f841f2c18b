/*
 * Marks a pooled prefab as an enemy: the serialized EEnemyType value becomes its integer pool key,
 * and lookups go to the Enemies controller of the CZombieKiller pool manager.
 */
using System;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CEnemiesPoolId : CPoolIdBase
    {
        [SerializeField]
        private EEnemyType poolId;
        
        public override int GetId()
        {
            return (int)poolId;
        }

        public override CPoolControllerBase GetPoolController()
        {
            return CSingleton<CZombieKiller>.Instance.poolManager.Enemies;
        }

        public override Type GetEnumType()
        {
            return typeof(EEnemyType);
        }
    }
}
