/*
 * Builds two waves that mix PrisonerPro and Rat units, then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave64 : CConfigEnemyWave
	{
		public CConfigEnemyWave64() { }

		override protected void InitMapEnemyWaves()
		{
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			// Three PrisonerPro records have identical arguments: 0.0f with integers 0 and 1.
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0.0f, 0, 1));

			// Both Rats share 5.0f and differ only in their first integer.
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 5.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 5.0f, 2, 1));
			waves.Add(waveData);


			// Wave 2
			waveData = new CWaveData(nDelayTime + 15.0f, EWaveType.None);
			// Wave 2 gets 0.0f + 15.0f = 15.0f, and all three of its units use 0.0f.
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0.0f, 1, 1));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
