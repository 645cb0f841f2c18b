/*
 * Fills a single wave with fourteen Bat units whose float values step by 3 from 0 to 21, and calls
 * CalculateRewardsPerZombie afterwards.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave49 : CConfigEnemyWave
	{
		public CConfigEnemyWave49() { }

		override protected void InitMapEnemyWaves()
		{
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			// The first integer uses values 1 to 4 here; units that share a float value, such as
			// the pair at 0.0f, get different integers.
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 0.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 0.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 3.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 3.0f, 4, 1));

			// From 6.0f on, the groups at 6, 9, 12, 15, 18 and 21 hold one or two Bats each.
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 6.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 9.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 9.0f, 4, 1));

			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 12.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 15.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 15.0f, 4, 1));

			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 18.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 18.0f, 2, 1));

			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 21.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 21.0f, 2, 1));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
