/*
 * Builds two waves of twenty Prisoner on lane 0, the second starting at 25. The gap between units
 * shrinks from 1 to 0.7, so the last unit comes at 13.3 instead of 19.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave188 : CConfigEnemyWave
	{
		public CConfigEnemyWave188() : base() {}

		protected override void InitMapEnemyWaves()
		{
			CWaveData Wave;
			float LevelDelay = 0f;

			Wave = new CWaveData(LevelDelay);
			// The float counter goes 0 to 19 in whole steps, so i * 1f gives times 0, 1, … 19.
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


			CalculateRewardsPerZombie();
		}
	}
}
