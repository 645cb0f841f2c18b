/*
 * Puts sixteen Prisoner units into one wave, in groups that share a float value, and then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave48 : CConfigEnemyWave
	{
		public CConfigEnemyWave48() { }

		override protected void InitMapEnemyWaves()
		{
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			// Four Prisoners open the wave at 0.0f with first integers 1 to 4.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 4, 1));

			// The later pairs alternate first integers 1,2 and 3,4 at floats 2, 6, 8, 12, 14 and
			// 16.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2.0f, 2, 1));

			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 6.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 6.0f, 4, 1));

			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8.0f, 2, 1));

			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 12.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 12.0f, 4, 1));

			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 14.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 14.0f, 2, 1));

			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 16.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 16.0f, 4, 1));
			// The wave is added once, after all sixteen AddUnit calls, so it holds every unit.
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
