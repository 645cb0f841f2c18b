/*
 * Builds a wave of five Soldiers and a wave of two Rats, then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave56 : CConfigEnemyWave
	{
		public CConfigEnemyWave56() { }

		override protected void InitMapEnemyWaves()
		{
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 0.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 2.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 4.0f, 3, 1));
			// The last two Soldiers switch the first integer to 1 and 4; the earlier ones use 3.
			waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 6.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 8.0f, 4, 1));
			waves.Add(waveData);

			// Wave 2
			waveData = new CWaveData(nDelayTime + 12.0f, EWaveType.None);
			// Wave 2 gets 0.0f + 12.0f = 12.0f as its CWaveData argument.
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 4.0f, 2, 1));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
