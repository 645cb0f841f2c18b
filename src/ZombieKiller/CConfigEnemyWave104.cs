/*
 * Schedules two waves in the inherited waves list, a small MoleRat and Scorpion group and then six
 * MoleRats, and then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave104 : CConfigEnemyWave
    {
		public CConfigEnemyWave104()
        {

        }

		protected override void InitMapEnemyWaves()
		{
			// delay starts at 2 here rather than 0, so the first wave is built with 2 and the
			// second with 21.
			float delay = 2;
			CWaveData waveData;

			waveData = new CWaveData(delay);
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 19);
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 7));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 10, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 10, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 10, 7));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
