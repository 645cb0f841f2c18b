/*
 * Sets up three single-type waves: Bats, then Rats, then Prisoners. Their CWaveData values are 0,
 * 10 and 20 from nDelayTime, and CalculateRewardsPerZombie runs once all three are added.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave46 : CConfigEnemyWave
	{
		public CConfigEnemyWave46() { }

		override protected void InitMapEnemyWaves()
		{
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 1.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Bat, 2.0f, 0, 1));
			waves.Add(waveData);


			// Wave 2
			waveData = new CWaveData(nDelayTime + 10.0f, EWaveType.None);
			// The three Rats share float 0.0f and differ only in the first integer: 1, 2 and 3.
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0.0f, 2, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0.0f, 3, 1));
			waves.Add(waveData);

			// Wave 3
			waveData = new CWaveData(nDelayTime + 20.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 1, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0.0f, 2, 1));
			// After two Prisoners at 0.0f with integers 1 and 2, four more follow at 2 to 5, all
			// with first integer 0.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 3.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 5.0f, 0, 1));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
