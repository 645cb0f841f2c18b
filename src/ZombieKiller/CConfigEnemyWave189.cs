/*
 * Sets up a Hazard bonus round through the base-class helper and then works out the rewards for
 * it.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave189 : CConfigEnemyWave
	{
		public CConfigEnemyWave189() : base() {}

		protected override void InitMapEnemyWaves()
		{
			GenerateBonusRoundEnemy(EEnemyType.Hazard);
			CalculateRewardsPerZombie();
		}
	}
}
