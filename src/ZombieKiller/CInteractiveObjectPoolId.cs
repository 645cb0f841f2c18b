/*
 * Marks a pooled prefab as an interactive object: the serialized EInteractiveObject value becomes
 * its integer pool key, and lookups go to the InteractiveObjects controller of the pool manager.
 */
using System;
using SolvoTix;
using UnityEngine;
using ZombieKiller;

namespace ZombieKiller
{
	public class CInteractiveObjectPoolId : CPoolIdBase
	{
		[SerializeField]
		private EInteractiveObject poolId;

		public override int GetId()
		{
			return (int)poolId;
		}

		public override CPoolControllerBase GetPoolController()
		{
			return CSingleton<CZombieKiller>.Instance.poolManager.InteractiveObjects;
		}

		public override Type GetEnumType()
		{
			return typeof(EInteractiveObject);
		}
	}
}
