/*
 * Delegates wave setup to GenerateBonusRoundEnemy with Bat, then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave50 : CConfigEnemyWave
	{
		public CConfigEnemyWave50() { }

		override protected void InitMapEnemyWaves()
		{
			GenerateBonusRoundEnemy(EEnemyType.Bat);

			CalculateRewardsPerZombie();
		}
	}
}
