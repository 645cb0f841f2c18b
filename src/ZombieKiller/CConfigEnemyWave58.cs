/*
 * Builds five identical Prisoner waves spaced five apart from nDelayTime, each with the same four
 * units. CalculateRewardsPerZombie is called after the fifth wave is added.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave58 : CConfigEnemyWave
	{
		public CConfigEnemyWave58() { }

		override protected void InitMapEnemyWaves()
		{
			// This is the base for every wave: the CWaveData arguments are nDelayTime plus 0, 5,
			// 10, 15 and 20, so with 0.0f they run from 0.0f to 20.0f, and raising it shifts all
			// five equally.
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			// Each wave holds the same four units: two at 0.0f with first integers 3 and 2, one at
			// 1.0f with 2, and one at 2.0f with 1.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2.0f, 1, 1));
			waves.Add(waveData);

			// Wave 2
			waveData = new CWaveData(nDelayTime + 5.0f, EWaveType.None);
			// Waves 2 to 5 reuse the waveData variable with a new CWaveData each time; the earlier
			// object stays in waves, so units added here do not join wave 1.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2.0f, 1, 1));
			waves.Add(waveData);

			// Wave 3
			waveData = new CWaveData(nDelayTime + 10.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2.0f, 1, 1));
			waves.Add(waveData);

			// Wave 4
			waveData = new CWaveData(nDelayTime + 15.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2.0f, 1, 1));
			waves.Add(waveData);

			// Wave 5
			waveData = new CWaveData(nDelayTime + 20.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2.0f, 1, 1));
			waves.Add(waveData);


			// Runs once, after all twenty units across the five waves are added.
			CalculateRewardsPerZombie();
		}
	}
}
