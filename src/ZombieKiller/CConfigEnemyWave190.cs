/*
 * Builds three waves of twenty Prisoner on lane 0, starting at 0, 25 and 50. The spacing drops
 * from 1 to 0.7 to 0.4, so each wave spans 19, then 13.3, then 7.6 before its last unit.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave190 : CConfigEnemyWave
	{
		public CConfigEnemyWave190() : base() {}

		protected override void InitMapEnemyWaves()
		{
			CWaveData Wave;
			float LevelDelay = 0f;

			Wave = new CWaveData(LevelDelay);
			for (float i = 0; i < 20; ++i)
			{
				Wave.AddUnit(new CUnitData(EEnemyType.Prisoner, i * 1f, 0));
			}
			waves.Add(Wave);

			Wave = new CWaveData(LevelDelay + 25);
			for (float i = 0; i < 20; ++i)
			{
				Wave.AddUnit(new CUnitData(EEnemyType.Prisoner, i * 0.7f, 0));
			}
			waves.Add(Wave);

			Wave = new CWaveData(LevelDelay + 50);
			for (float i = 0; i < 20; ++i)
			{
				// 19 * 0.4 = 7.6, so this wave is the tightest of the three.
				Wave.AddUnit(new CUnitData(EEnemyType.Prisoner, i * 0.4f, 0));
			}
			waves.Add(Wave);

			CalculateRewardsPerZombie();
		}
	}
}
