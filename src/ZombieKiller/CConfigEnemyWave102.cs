/*
 * Builds a three-wave schedule into the inherited waves list: four FootballPlayer units, then two
 * MoleRat pairs, with CalculateRewardsPerZombie run once the last wave is added.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave102 : CConfigEnemyWave
    {
		public CConfigEnemyWave102()
        {

        }

		protected override void InitMapEnemyWaves()
		{
			float delay = 0;
			CWaveData waveData;

			waveData = new CWaveData(delay);
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 4, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 4, 3));
			waves.Add(waveData);

			// Each `delay +=` adds to the previous value, giving 0, 19 and then 28 for the third
			// wave.
			waveData = new CWaveData(delay += 19);
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6));
			waves.Add(waveData);

			// Same units as the wave before; only the accumulated delay differs.
			waveData = new CWaveData(delay += 9);
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
