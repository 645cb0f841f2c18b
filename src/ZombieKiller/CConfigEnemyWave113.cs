/*
 * Schedules three waves, a Scorpion pair, seven MoleRats and another Scorpion pair, into the
 * inherited waves list, then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave113 : CConfigEnemyWave
	{
		public CConfigEnemyWave113()
		{

		}

		protected override void InitMapEnemyWaves()
		{
			float delay = 0;
			CWaveData waveData;

			waveData = new CWaveData(delay);
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 3));
			waves.Add(waveData);

			// Running delay gives 0, 18 and 40 for the three waves.
			waveData = new CWaveData(delay += 18);
			// Seven MoleRats with second values from 0 to 22; third values stay within 5 to 7.
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 2, 7));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 10, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 14, 7));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 20, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 22, 6));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 22);
			// Same two Scorpion entries as the first wave.
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 3));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
