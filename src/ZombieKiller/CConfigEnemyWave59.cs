/*
 * Builds one wave of a BossBigRat followed by six Bats, then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave59 : CConfigEnemyWave
	{
		public CConfigEnemyWave59() { }

		override protected void InitMapEnemyWaves()
		{
			// The single wave passes this base directly, so CWaveData receives 2.0f.
			float nDelayTime = 2.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.BossBigRat, 0.0f, 2, 1));
			// Bats follow at floats 7 to 42 in steps of 7, all with first integer 1.
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 7.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 14.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 21.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 28.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 35.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 42.0f, 1, 1));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
