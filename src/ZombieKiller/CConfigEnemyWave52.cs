/*
 * Builds one wave of six Bats and two Rats and calls CalculateRewardsPerZombie after adding it.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave52 : CConfigEnemyWave
	{
		public CConfigEnemyWave52() { }

		override protected void InitMapEnemyWaves()
		{
			// The base is nonzero here: the single wave passes nDelayTime directly, so CWaveData
			// receives 4.0f.
			float nDelayTime = 4.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 0.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 2.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 4.0f, 3, 1));

			// The Rats are added after the first Bats, regardless of float order.
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 8.0f, 2, 1));

			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 6.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 8.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 10.0f, 1, 1));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
