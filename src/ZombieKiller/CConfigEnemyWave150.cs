/*
 * Leaves wave building to the inherited GenerateBonusRoundEnemy with Dog, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave150 : CConfigEnemyWave
	{
		public CConfigEnemyWave150(){}

		protected override void InitMapEnemyWaves()
		{
			GenerateBonusRoundEnemy(EEnemyType.Dog);
			CalculateRewardsPerZombie();
		}
	}
}
