/*
 * Fills the inherited waves list with three waves for one level, MoleRats, then FootballPlayers,
 * then a mix of both, and calls CalculateRewardsPerZombie after the last one.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave103 : CConfigEnemyWave
    {
		public CConfigEnemyWave103()
        {

        }

		protected override void InitMapEnemyWaves()
		{
			float delay = 0;
			CWaveData waveData;

			// Adding 2 before the first wave means even it gets a nonzero value; the three waves
			// get 2, 16 and 30.
			waveData = new CWaveData(delay += 2);
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 5, 7));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 5, 6));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 14);
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 4, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 4, 3));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 14);
			// This wave mixes types: FootballPlayer entries take 0 and 3 as the second argument,
			// MoleRat entries take 8.
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 3, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 6));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
