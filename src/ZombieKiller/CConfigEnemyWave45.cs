/*
 * Defines three waves that each mix Prisoner and Rat units. The first CWaveData argument steps by
 * 15 from nDelayTime. CalculateRewardsPerZombie is called only after all three waves are in waves.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave45 : CConfigEnemyWave
	{
		public CConfigEnemyWave45() { }

		override protected void InitMapEnemyWaves()
		{
			// This is the shared base: the waves start from 0.0f, 15.0f and 30.0f, so raising it
			// shifts all three by the same amount.
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 2.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 8.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 9.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 10.0f, 0, 1));
			waves.Add(waveData);


			// Wave 2
			waveData = new CWaveData(nDelayTime + 15.0f, EWaveType.None);
			// Waves 2 and 3 repeat one pattern: two Prisoners at float values 0 and 1, then two
			// Rats at 9 and 10; only the CWaveData argument differs.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 9.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 10.0f, 0, 1));
			waves.Add(waveData);

			// Wave 3
			waveData = new CWaveData(nDelayTime + 30.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 9.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 10.0f, 0, 1));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
