/*
 * Builds three waves of fifteen units on lane 0, each of one type: Dog, then Runner, then
 * Prisoner. The waves start at 0, 19 and 30. The spacing falls from 1.2 to 1 to 0.8, so the waves
 * span 16.8, 14 and 11.2 before their last unit. Rewards are computed after the third wave.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave198 : CConfigEnemyWave
	{
		public CConfigEnemyWave198() : base() {}

		protected override void InitMapEnemyWaves()
		{
			CWaveData Wave;
			float LevelDelay = 0f;

			Wave = new CWaveData(LevelDelay);
			for (float i = 0; i < 15; ++i)
			{
				// 14 * 1.2 = 16.8, which is still below the next wave's start of 19.
				Wave.AddUnit(new CUnitData(EEnemyType.Dog, i * 1.2f, 0));
			}
			waves.Add(Wave);

			Wave = new CWaveData(LevelDelay + 19);
			for (float i = 0; i < 15; ++i)
			{
				Wave.AddUnit(new CUnitData(EEnemyType.Runner, i * 1f, 0));
			}
			waves.Add(Wave);

			Wave = new CWaveData(LevelDelay + 30);
			for (float i = 0; i < 15; ++i)
			{
				// The Prisoner are spaced 0.8 apart, so the fifteenth comes at 11.2.
				Wave.AddUnit(new CUnitData(EEnemyType.Prisoner, i * 0.8f, 0));
			}
			waves.Add(Wave);

			CalculateRewardsPerZombie();
		}
	}
}
