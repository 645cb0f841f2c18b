/*
 * Builds two PrisonerPro waves, three units and then two, and calls CalculateRewardsPerZombie
 * after both are added.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave62 : CConfigEnemyWave
	{
		public CConfigEnemyWave62() { }

		override protected void InitMapEnemyWaves()
		{
			float nDelayTime = 0.0f;
			
			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			// These use floats 0, 1 and 2 with first integers 1, 2 and 3.
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2.0f, 3, 1));
			waves.Add(waveData);

			// Wave 2
			waveData = new CWaveData(nDelayTime + 11.0f, EWaveType.None);
			// Wave 2 gets 0.0f + 11.0f = 11.0f, and both of its units share 0.0f.
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0.0f, 2, 1));
			
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
