/*
 * Builds a wave of four Rats and a wave of three Bats, then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave55 : CConfigEnemyWave
	{
		public CConfigEnemyWave55() { }

		override protected void InitMapEnemyWaves()
		{
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 2.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 4.0f, 3, 1));
			// The fourth Rat uses first integer 1 at 8.0f; the others use 3.
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 8.0f, 1, 1));
			waves.Add(waveData);

			// Wave 2
			waveData = new CWaveData(nDelayTime + 12.0f, EWaveType.None);
			// Wave 2's CWaveData argument is 0.0f + 12.0f = 12.0f.
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 0.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 2.0f, 3, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 4.0f, 3, 1));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
