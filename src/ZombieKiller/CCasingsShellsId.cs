/*
 * Marks a pooled prefab as a casing or shell: the serialized ECasingShell value becomes its
 * integer pool key, and lookups go to the CasingShells controller of the CZombieKiller pool
 * manager.
 */
using System;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CCasingsShellsId : CPoolIdBase 
    {
        [SerializeField]
        private ECasingShell poolId;

        public override int GetId()
        {
            return (int)poolId;
        }

        public override CPoolControllerBase GetPoolController()
        {
            return CSingleton<CZombieKiller>.Instance.poolManager.CasingShells;
        }

        public override Type GetEnumType()
        {
            return typeof(ECasingShell);
        }
    }
}
