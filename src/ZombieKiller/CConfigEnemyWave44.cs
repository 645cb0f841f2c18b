/*
 * Builds two waves of Prisoner and Rat units into the inherited waves list, then calls
 * CalculateRewardsPerZombie after both are added.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave44 : CConfigEnemyWave
	{
		public CConfigEnemyWave44() { }

		override protected void InitMapEnemyWaves()
		{
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			// Four Prisoner records with identical arguments are added by four separate AddUnit
			// calls.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 0, 1));

			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 7.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 9.0f, 2, 1));
			waves.Add(waveData);


			// Wave 2
			waveData = new CWaveData(nDelayTime + 17.0f, EWaveType.None);
			// Wave 2's CWaveData gets 0.0f + 17.0f = 17.0f as its first argument.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 0, 1));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
