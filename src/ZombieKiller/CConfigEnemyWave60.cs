/*
 * Delegates wave setup to GenerateBonusRoundEnemy with Rat, then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave60 : CConfigEnemyWave
	{
		public CConfigEnemyWave60() { }

		override protected void InitMapEnemyWaves()
		{
			GenerateBonusRoundEnemy(EEnemyType.Rat);

			CalculateRewardsPerZombie();
		}
	}
}
