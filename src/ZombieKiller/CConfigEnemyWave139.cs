/*
 * Leaves wave building to the inherited GenerateBonusRoundEnemy with Dog, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave139 : CConfigEnemyWave
	{
		public CConfigEnemyWave139(){}

		protected override void InitMapEnemyWaves()
		{
			GenerateBonusRoundEnemy(EEnemyType.Dog);
			CalculateRewardsPerZombie();
		}
	}
}
