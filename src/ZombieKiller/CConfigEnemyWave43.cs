/*
 * Fills the inherited waves list with three CWaveData entries for this level. Each entry is built
 * by adding CUnitData records through AddUnit and then appending it. CalculateRewardsPerZombie
 * runs last, once the list is complete.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave43 : CConfigEnemyWave
	{
		public CConfigEnemyWave43() { }

		override protected void InitMapEnemyWaves()
		{
			// This is the base for every wave's first CWaveData argument; waves 2 and 3 both get
			// 0.0f + 10.0f = 10.0f.
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			// These two Prisoners share 0.0f and second integer 2, and differ only in their first
			// integer.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 1, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 2, 2));

			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 2.0f, 4, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 3.0f, 3, 1));
			waves.Add(waveData);


			// Wave 2
			waveData = new CWaveData(nDelayTime + 10.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 4.0f, 1, 1));
			waves.Add(waveData);

			// Wave 3
			waveData = new CWaveData(nDelayTime + 10.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 12.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 12.0f, 4, 1));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
