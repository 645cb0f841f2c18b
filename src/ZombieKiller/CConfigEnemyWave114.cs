/*
 * Instead of listing waves, hands the inherited GenerateBonusRoundEnemy the MoleRat type, then
 * calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave114 : CConfigEnemyWave
	{
		public CConfigEnemyWave114()
		{

		}

		protected override void InitMapEnemyWaves()
		{
			GenerateBonusRoundEnemy(EEnemyType.MoleRat);
			CalculateRewardsPerZombie();
		}
	}
}
