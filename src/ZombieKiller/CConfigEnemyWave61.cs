/*
 * Builds one wave of two Prisoners and three PrisonerPro units, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave61 : CConfigEnemyWave
	{
		public CConfigEnemyWave61() { }

		override protected void InitMapEnemyWaves()
		{
			float nDelayTime = 0.0f;
			
			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 3.0f, 2, 1));
			// The PrisonerPro units begin at 8.0f; the last two share 10.0f, with first integers 2
			// and 3.
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 10.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 10.0f, 3, 1));

			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
