/*
 * Builds two identical waves of four Dogs, at floats 0 and 10, then calls
 * CalculateRewardsPerZombie after both are in waves.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave151 : CConfigEnemyWave
	{
		public CConfigEnemyWave151(){}

		protected override void InitMapEnemyWaves()
		{
			float t = 0f;
			CWaveData wave = new CWaveData(t, EWaveType.None);
			// Dogs on integers 1 and 2 get float 0, and those on integers 4 and 5 get float 3.
			// Integer 3 is skipped.
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 3f, 4));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 3f, 5));
			waves.Add(wave);

			wave = new CWaveData(t + 10f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 3f, 4));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 3f, 5));
			waves.Add(wave);

			CalculateRewardsPerZombie();
		}
	}
}
