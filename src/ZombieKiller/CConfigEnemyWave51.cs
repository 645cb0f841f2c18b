/*
 * Builds one wave with six Prisoners and two Rats, then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave51 : CConfigEnemyWave
	{
		public CConfigEnemyWave51() { }

		override protected void InitMapEnemyWaves()
		{
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4.0f, 3, 1));

			// These AddUnit calls are grouped by type, not sorted by float value: this Rat at 0.0f
			// comes after Prisoners up to 4.0f.
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 8.0f, 2, 1));

			// Three Prisoners with first integer 1 follow at 6, 8 and 10.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 6.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 10.0f, 1, 1));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
