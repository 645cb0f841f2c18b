/*
 * Builds one wave of Rats and Bats whose float values run from 0 to 38, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave47 : CConfigEnemyWave
	{
		public CConfigEnemyWave47() { }

		override protected void InitMapEnemyWaves()
		{
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 4.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 8.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 12.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 16.0f, 0, 1));
			

			// The float values jump from 16 to 28 here, leaving a gap of twelve between the two
			// groups; all units stay in the single wave.
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 28.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 32.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 34.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 38.0f, 0, 1));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
