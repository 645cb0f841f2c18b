/*
 * Builds three waves: PrisonerPro and Rat units, then one Rat, then two Bats.
 * CalculateRewardsPerZombie is called after all three are added.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave63 : CConfigEnemyWave
	{
		public CConfigEnemyWave63() { }

		override protected void InitMapEnemyWaves()
		{
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			// These two PrisonerPro units are the only ones here whose second integer is 2; every
			// other unit uses 1.
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0.0f, 1, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0.0f, 2, 2));

			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 2.0f, 4, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 3.0f, 3, 1));
			waves.Add(waveData);


			// Wave 2
			waveData = new CWaveData(nDelayTime + 10.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 4.0f, 1, 1));
			waves.Add(waveData);

			// Wave 3
			waveData = new CWaveData(nDelayTime + 10.0f, EWaveType.None);
			// Wave 3 gets 0.0f + 10.0f = 10.0f, the same value as wave 2, and both of its Bats use
			// 12.0f.
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 12.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 12.0f, 4, 1));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
